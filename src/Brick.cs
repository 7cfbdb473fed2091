/*
 * Handles a brick being hit by the ball. On each hit it plays a blip chosen by the brick's colour,
 * spawns an explosion tinted the same colour and adds brickPointWorth to the Game score. It then
 * lowers Game.totalBricksLeft and removes itself from Game.bricks, which Game.Update reads to
 * start the next level at zero.
 */
using UnityEngine;

public class Brick : MonoBehaviour {
	
	public SoundManager soundManger;
	public GameObject gameCode;
	public GameObject ball;
	public GameObject particleExplode;
	
	public float bounceBackSpeed = 2;
	
	private Color ourColor;
	
	public int brickPointWorth = 1;
	
	
	void Start () {
	
		gameCode = GameObject.Find("GameCode");
		ball = GameObject.Find("Ball");
		
		soundManger = gameCode.GetComponent<SoundManager>();
		
		// The colour is cached here because playBrickBlip matches it exactly against six built-in
		// colours, so any other tint plays no sound.
		ourColor = GetComponent<SpriteRenderer>().color;
	}
	
	void OnCollisionEnter2D(Collision2D coll) {
		if (coll.gameObject.name == "Ball") {
			soundManger.playBrickBlip(ourColor);
			
			var explosion = Instantiate(
					particleExplode, 
					new Vector3(transform.position.x,transform.position.y,transform.position.z), 
					Quaternion.identity);
			
			(explosion as GameObject).GetComponent<ParticleSystem>().startColor = ourColor;
			
			gameCode.GetComponent<Game>().score += brickPointWorth;
			// here we decrement how many bricks are left
			gameCode.GetComponent<Game>().totalBricksLeft --;
			
			gameCode.GetComponent<Game>().bricks.Remove(GetComponent<Brick>());
			
			Destroy(gameObject, .02f);
			
			Destroy(explosion, 1.5f);
		}
	}
}
