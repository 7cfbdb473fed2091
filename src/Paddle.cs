/*
 * Moves the paddle sideways each frame. On Android, iPhone, Windows Phone and Windows Store
 * players it follows the accelerometer's x tilt. On every platform, arrow keys or A/D also move it
 * at paddleSpeed per second. After each move the x position is clamped to the range boundaryLeft
 * to boundaryRight.
 */
using UnityEngine;

public class Paddle : MonoBehaviour {
	
	public GameObject ball;
	
	public float boundaryLeft;
	public float boundaryRight;
	
	
	float moveThreshold = 0.1f;	
	private float movementXAccel =0; // Used to set acceleration
	
	public float paddleSpeed = 0.25f;


	void Update () {
	
		if (
			Application.platform == RuntimePlatform.Android 
			|| Application.platform == RuntimePlatform.IPhonePlayer 
			|| Application.platform == RuntimePlatform.WP8Player
			|| Application.platform == RuntimePlatform.MetroPlayerARM
			|| Application.platform == RuntimePlatform.MetroPlayerX64
			|| Application.platform == RuntimePlatform.MetroPlayerX86
			) {
			var dir = Vector3.zero;
	    
			dir.x = Input.acceleration.x;
			// Only y and z are zero here, so normalising leaves a tilt step of -1 to 1; for
			// example, a tilt of 1.4 becomes 1 before being scaled by deltaTime and paddleSpeed.
			if (dir.sqrMagnitude > 1) {
				dir.Normalize();
			}
			dir *= Time.deltaTime;
        	
			transform.Translate(dir * paddleSpeed);
			
	    	float newPosX = Mathf.Clamp(transform.position.x, boundaryLeft, boundaryRight);
		    transform.position = new Vector3(newPosX,  transform.position.y, transform.position.z);
			
		}
	
	
		if (
				Input.GetKey(KeyCode.LeftArrow) ||
	        	Input.GetKey(KeyCode.A)
	   ) 
		{
			transform.Translate(Vector3.left * paddleSpeed * Time.deltaTime);	
 			float newPosX = Mathf.Clamp(transform.position.x, boundaryLeft, boundaryRight);
		    // The key branches reset z to 0, while the tilt branch keeps the current z.
		    transform.position = new Vector3(newPosX,  transform.position.y, 0);
		}
		
    	if (
				Input.GetKey(KeyCode.RightArrow) ||
	        	Input.GetKey(KeyCode.D)
	   ) 
		{
			transform.Translate(-Vector3.left * paddleSpeed * Time.deltaTime);	
    		float newPosX = Mathf.Clamp(transform.position.x, boundaryLeft, boundaryRight);
		    transform.position = new Vector3(newPosX,  transform.position.y, 0);
		}

	}


}
