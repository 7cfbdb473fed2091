/*
 * Pans the map view. Start centers the main camera on the location marker of the Change_Zone
 * component on Map_Code, and Update moves the main camera with a one-finger drag and this object's
 * transform with the arrow keys.
 */
using UnityEngine;

public class MapMoveCamera : MonoBehaviour {
	
	public float speed = 0.4f;
	
	public int positiveX;
	public int negativeX;
	public int positiveY;
	public int negativeY;
	
	void Start() {
		GameObject mapCode = GameObject.Find("Map_Code");
		Vector3 newPosition = Camera.main.transform.position;
		newPosition.x = mapCode.GetComponent<Change_Zone>().locationMarker.transform.position.x;
		newPosition.y = mapCode.GetComponent<Change_Zone>().locationMarker.transform.position.y;
		newPosition.z = -10f;
		Camera.main.transform.position = newPosition;
	}
	
	void Update () {	
		if (Input.touchCount > 0) {
			
			if (Input.GetTouch(0).phase == TouchPhase.Moved) {
				// Scaling by -speed makes the view follow the finger: at the default 0.4, a
				// 10-pixel drag to the right moves the camera 4 units left.
				Vector2 touchDeltaPosition = Input.touches[0].deltaPosition * -speed;
				float locationChangeX = Camera.main.transform.position.x + touchDeltaPosition.x;
				float locationChangeY = Camera.main.transform.position.y + touchDeltaPosition.y;
				// Both axes are clamped to -11 to 11 to keep the view over the map. z is kept, so
				// the camera stays in front of the map plane.
				Camera.main.transform.position = new Vector3(Mathf.Clamp(locationChangeX, -11f, 11f), Mathf.Clamp(locationChangeY, -11f, 11f), Camera.main.transform.position.z);
			}
			
		}
		
		
		// At the default speed this is 0.4 × 273.2 ≈ 109.3 units per second. Arrow-key movement is
		// not clamped the way the drag is.
		float moveSpeed = speed * 273.2f;
		
		if (Input.GetKey("left")) {
			transform.position += Vector3.left * moveSpeed * Time.deltaTime;
		}
		
		if (Input.GetKey("right")) {
			transform.position += Vector3.right * moveSpeed * Time.deltaTime;
		}
		
		if (Input.GetKey("down")) {
			transform.position += Vector3.down * moveSpeed * Time.deltaTime;
		}
		
		if (Input.GetKey("up")) {
			transform.position += Vector3.up * moveSpeed * Time.deltaTime;
		}
	 }
}
