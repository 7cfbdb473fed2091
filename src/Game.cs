using System.Collections;
using System.Collections.Generic;

using UnityEngine;

/// <summary>
/// Builds each level's brick board, tracks score, lives and level, and drives the pause, start,
/// try-again and game-over flow through Time.timeScale.
/// </summary>
public class Game : MonoBehaviour {
	
	/*	Layout Chart
	 * 
	 * 	rgb at 255  	if 255 when dividing by 255 equals 1 or 100% of color
	 * 
	 *  Row 1 	red, 	cyan, 	blue		rgb: (255 0 0) 		(0 255 255) 	(0 0 255)
	 * 	Row 2 	green 	yellow 	white 		rgb: (0 255 0)		(255 255 0)		(255 255 255)
	 * 
	 * 
	 * 	Row Points:
	 * 
	 * 	Row 1 = 2 	   3 	4
	 *  Row 2 = 5     6    7
	 * 	
	 * 
	 * 
	 */
	
	public GameObject brickHolder;
	public GameObject brickPrefab;
	public GameObject ball;
	public GameObject paddle;

	public SoundManager soundManger;
	
	public Color[] colors;
	
	public int score = 0;
	private int highScore;

	public Texture2D newHighScoreBanner;
	
	public int howManyBrickRows = 6;
	public int howManyBrickCols = 3;
	
	// Items for Testing
	public List<Brick> bricks = new List<Brick>();
	public int totalBricksLeft = 0;
	private bool boardHasEmptySpots;
	public SpriteRenderer instructions;
	private GameObject mainPlayer;
	
	public int brickScoreMultiplier = 2;
	
	public int maxLives = 3;
	public int lives = 3;
	
	public int currentLevel = 1;
	private bool isNewGame = true;
	
	public GameObject titleSprite;
	public GameObject startGameButton;
	
	public dfButton gameoverButton;
	public dfButton tryAgainButton;
	
	public dfLabel highscoreLabel;
	public dfLabel scoreLabel;
	public dfLabel livesLabel;
	public dfLabel levelLabel;
	
	public dfLabel windowsStoreArrowKeys;
	
	void Start () 
	{
		// Set our variables
		mainPlayer = GameObject.FindGameObjectWithTag("Player");
		
		// PlayerPrefs.GetInt returns 0 when the key has never been saved.
		highScore = getHighscore();
		

		resetBallAndPaddle();
		generateBricks();
		
		titleSprite.SetActive(true);
		

	}
	
	// We generate our bricks and set their properties
	void generateBricks()
	{	
		// Generate colors for our bricks
		makeColors();
		
		// defaults for our position adjusters
		int moveBoardXLeft = 0;
		// These offsets are added to the holder's current position, so the shifts add up from
		// level to level.
		int moveBoardYUp = 0;
		
		// Set up the board for the current level
		switch (currentLevel) {
				
				// game always starts off with 6 rows and 3 columns
				case 1:
					// Level 1 uses the field defaults of 6 rows and 3 columns.
					moveBoardYUp = 1;
					break;
				
				// move brick game for each level going up
				case 2:
					howManyBrickCols = 4;
					howManyBrickRows = 7;
					moveBoardXLeft = 1;
					break;
				
				// move brick game for each level going up
				case 3:
					howManyBrickCols = 7;
					howManyBrickRows = 7;
					break;
				
				// move brick game for each level going up
				// we level 4 we make it so brick boards has
				// empty spaces
				case 4:
					howManyBrickCols = 6;
					howManyBrickRows = 4;
					boardHasEmptySpots = true;
					moveBoardYUp = 1;
					break;
				
				// For Levels 5+ 
				default:
					// make more rows and cols
					howManyBrickCols = Random.Range(2,7);
					// Random.Range with int arguments excludes the upper bound, so there are 2 to
					// 6 columns and 2 to 7 rows.
					howManyBrickRows = Random.Range(2,8);
					
					// randomly set a boolean so the game board will have empty
					// spots
					boardHasEmptySpots = (Random.Range(0,2) == 1) ? true : false;
					
					if (howManyBrickCols <= 3) {
						// randomly shift the board sideways a bit
		
						if (Random.Range(0,2) == 1) {
							moveBoardXLeft = 4;
						}
					}
					
					break;
				
		}
		

		
		
		// initialize our brick array
		for (int i = 0; i < howManyBrickCols; i++) { // for the columns
			for (int j = 0; j < howManyBrickRows; j++) {	// for the rows
			
			
				// if we gave this game board empty spaces - then we create an empty space
				// by randomly turning some bricks off.
				bool emptySpace = (Random.Range(0,3) == 1) ? true : false;
				// Each brick slot has a one-in-three chance of being left empty.
				if (boardHasEmptySpots && emptySpace) {
					continue;
				}

				var brick = Instantiate(
						brickPrefab, 
						new Vector3(i * .7f,j*.4f,0),
						Quaternion.identity);
				
				int colorIndex = Random.Range(0, colors.Length);
				
				(brick as GameObject).GetComponent<SpriteRenderer>().color = colors[colorIndex];
				
				// Set our point value for this color brick
				(brick as GameObject).GetComponent<Brick>().brickPointWorth = colorIndex + brickScoreMultiplier;
				
				(brick as GameObject).transform.parent = brickHolder.transform;
				
				bricks.Add((brick as GameObject).GetComponent<Brick>());
				
			}
		}
		
		// The count is taken from the list, so skipped empty slots are not counted.
		totalBricksLeft = bricks.Count;
		
		// move our brick board
		brickHolder.transform.position = new Vector3(
					brickHolder.transform.position.x + moveBoardXLeft,
					brickHolder.transform.position.y + moveBoardYUp,
					brickHolder.transform.position.z
		);	
	}
	
	void resetBallAndPaddle()
	{
		ball.transform.position = new Vector3(2.35f, -1.13f, 0);
		// The ball starts moving down gently toward the paddle.
		ball.rigidbody2D.velocity = new Vector2 (0,-1.5f);		
		paddle.transform.position = new Vector3(2.37f,-2.484f,0);
	}
	
	void resetBoard()
	{
		isNewGame = true;
		
		resetBallAndPaddle();
		
		generateBricks();
	}
	
	bool saveHighscore(int newScore)
	{
		if (newScore > highScore) {
			// The key matches the one read in getHighscore.
			PlayerPrefs.SetInt("player_highscore", score);
			return true;
		} else {
			return false;
		}
	}
	
	int getHighscore()
	{
		return PlayerPrefs.GetInt("player_highscore");
	}
		
	void OnGUI(){
		
	}

	void Update () 
	{
		
		scoreLabel.Text = "Score: " + score.ToString();
		levelLabel.Text = "Level: " + currentLevel.ToString();
		highscoreLabel.Text = "High Score: " + highScore.ToString();
		
		livesLabel.Text = "Lives: " + lives.ToString();
		
		if (totalBricksLeft == 0) {
			
			// Setting -1 keeps this check from starting the coroutine again on the frames before
			// the board refills.
			totalBricksLeft = -1;
			// wait a quarter second and then initialize bricks
			StartCoroutine(loadNextLevel(0.25f));
			
		}
		
			
			// isNEwGame variables gets set each time we reset the board
			if (isNewGame) 
			{
		
				// A fresh board stays paused until the start button is clicked.
				Time.timeScale = 0;
				startGameButton.SetActive(true);
				
			
			}
			else if (Time.timeScale == 0 && !isNewGame) 
			{	
				// A timeScale of 0 after play has begun means the ball hit the bottom wall, which
				// has already taken a life.
				if (lives <= 0) 
				{
					bool isItHighScore = saveHighscore(score);
					gameoverButton.IsVisible = true;
					
					Time.timeScale = 0;

				} 
				else if (lives > 0) 
				{
					resetBallAndPaddle();
						
						tryAgainButton.IsVisible = true;
						Time.timeScale = 0;
						
				}
			
			}
	}
	
	public void OnClick(dfControl control, dfMouseEventArgs mouseEvent){
		
		if (control.name == "GameOverButton") {
			gameoverButton.IsVisible = false;
			Application.LoadLevel("breakout");					
			Time.timeScale = 1;
		}
		
		if (control.name == "TryAgainButton") {
			tryAgainButton.IsVisible = false;
			Time.timeScale = 1;
		}
		
		if (control.name == "StartButton") {
					
			startGameButton.SetActive(false);
			
			instructions.enabled = false;
			
			isNewGame = false;
			Time.timeScale = 1;
			
			titleSprite.SetActive(false);
		}
		
		if (control.name == "ExitButton") {
			Time.timeScale = 1;
			Application.LoadLevel(mainPlayer.GetComponent<MainPlayer>().futureZone);
		}
		
	}
	
	/// <summary>
	/// WaitForSeconds runs on scaled time, so the level change waits while the game is paused.
	/// </summary>
	IEnumerator loadNextLevel(float time){
		
		yield return new WaitForSeconds(time);
		
		currentLevel++;
    	resetBoard();
    	

	}
	
	void makeColors()
	{
		colors = new Color[6];
		colors[0] =  Color.red;
		colors[1] =  Color.cyan;
		colors[2] =  Color.blue;	
		colors[3] =  Color.green;
		colors[4] =  Color.yellow;
		colors[5] =  Color.white;	
	}
	
	
}
