/*
 * Pans the camera along x with the arrow keys or a one-finger drag. After each move it clamps x
 * with xMax as the lower bound and xMin as the upper bound.
 */
using UnityEngine;

public class PanCamera : MonoBehaviour {
	public float xMin,xMax;
    private float speed =5.1f;
    private float speedTouch = 2.1f;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// The left key moves toward +x at 5.1 × 3.2 = 16.32 units per second, scaled by frame
		// time.
		if (Input.GetKey ("left"))
        {
            float _speed = speed * 3.2f;
            transform.position += Vector3.right * _speed * Time.deltaTime;
            Vector3 pos = transform.position;
            pos.x = Mathf.Clamp(transform.position.x, xMax, xMin);
            transform.position = pos;

        }

		if (Input.GetKey ("right")) {
            float _speed = speed * 3.2f;
            // The right key moves toward -x at the same rate.
            transform.position += Vector3.left * _speed * Time.deltaTime;
            Vector3 pos = transform.position;
            pos.x = Mathf.Clamp(transform.position.x, xMax, xMin);
            transform.position = pos;
		}


        //moving with touch
        if (Input.touchCount > 0)
        {
            // Only the first touch counts, and only in frames where it moved.
            Touch touch = Input.GetTouch(0);

            if (touch.phase == TouchPhase.Moved)
            {
                Vector2 deltaPosition = Input.GetTouch(0).deltaPosition;
                // Translate uses local space; e.g. a 10-pixel drag at 0.02 s per frame moves 10 ×
                // 2.1 × 0.02 = 0.42 units.
                transform.Translate(deltaPosition.x * speedTouch * Time.deltaTime, 0, 0);
                Vector3 pos = transform.position;
                pos.x = Mathf.Clamp(transform.position.x, xMax, xMin);
                transform.position = pos;
            }
     
    }
	}
}
