using UnityEngine;

/// <summary>
/// Keeps the ball's speed within a band, plays bounce and crash sounds, and pauses the game when
/// the ball reaches the bottom wall.
/// </summary>
public class Ball : MonoBehaviour {

	public SoundManager soundManger;
	public GameObject paddle;
	public GameObject gameCode;
	
	public float bounceSpeed = 5;
	int maxVelocity = 35;
	int minVelocity = 16;
	
	
	void Start () {
		soundManger = gameCode.GetComponent<SoundManager>();
	}
	
	void Awake() {
		rigidbody2D.velocity = new Vector2 (0,bounceSpeed);	
	}
	
	
	
	void Update () {
		// This is the squared speed, so both limits are squared too: 35 is about 5.9 units per
		// second and 16 is 4.
		var velocity = Vector2.SqrMagnitude (rigidbody2D.velocity);														
		if (velocity > maxVelocity) 
		{
					// The velocity is divided by the root of the ratio of squared speeds. For example,
					// a squared speed of 70 gives a ratio of 2, so the speed drops to the top of the band.
					var slowDown = Mathf.Sqrt(velocity / maxVelocity);
					rigidbody2D.velocity /= slowDown;
		} 
		else if (velocity < minVelocity) 
		{
					var speedUp = Mathf.Sqrt(velocity / minVelocity);
					rigidbody2D.velocity /=  speedUp;
		}
	}
	
	void OnCollisionEnter2D(Collision2D coll) {
		if (coll.gameObject.name == "Paddle") {
			soundManger.playBounce(2);
			
			// The bounce follows the offset from the paddle centre, so hits nearer the paddle
			// edges send the ball off at a wider angle.
			Vector2 direction = gameObject.transform.position - paddle.transform.position;
			Vector2 bounceBackForce =  new Vector2(direction.x, direction.y) * bounceSpeed;
			
			rigidbody2D.velocity = bounceBackForce;

		}
		
		if (coll.gameObject.name == "Wall") {
			soundManger.playBounce(1);
			// A small random push on each wall hit stops the ball from looping on the same path.
			rigidbody2D.AddForce(new Vector2(Random.Range(-3f,3f),Random.Range(-3f,3f)));
		}
		
		if (coll.gameObject.name == "BottomWall") {
			soundManger.playCrash();
			gameCode.GetComponent<Game>().lives--;
			// Pausing here lets Game.Update show the try-again or game-over button.
			Time.timeScale = 0;
		}
	}
}
