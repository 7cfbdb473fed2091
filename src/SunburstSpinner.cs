using UnityEngine;

public class SunburstSpinner : MonoBehaviour {
	
	public float speed = 30.0f;
	
	// Update is called once per frame
	void Update () {
		// Turns speed degrees per second about -z, independent of frame rate.
		transform.Rotate(Vector3.back * speed * Time.deltaTime);
	}
}
