/*
 * Exercises the breakout arcade and a few town and fight-scene scripts by running Play command
 * strings and checking scores, sounds, labels and time scale. Arcade gives each test a fresh
 * state, a fixed random seed and a board built for the chosen level. Play.Run returns text that
 * the assertions compare: lines starting with - and + for shown controls that went away or
 * appeared, or a message when a command cannot run.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

public class ArcadeTests {
	/// <summary>
	/// Points per brick colour; each colour's blip sound is blip0 followed by its points minus one,
	/// so a red brick scores 2 and plays blip01. The lookup relies on Color's default
	/// field-by-field Equals.
	/// </summary>
	static readonly Dictionary<Color, int> points = new Dictionary<Color, int> {
		{ Color.red, 2 }, { Color.cyan, 3 }, { Color.blue, 4 }, { Color.green, 5 }, { Color.yellow, 6 }, { Color.white, 7 }
	};

	static Game Game {
		get { return GameObject.Find("GameCode").GetComponent<Game>(); }
	}

	static AudioSource Sound {
		get { return GameObject.Find("GameCode").GetComponent<AudioSource>(); }
	}

	/// <summary>The arcade loaded straight from the intro, its board built for that level.</summary>
	static Game Arcade(int level = 1, int seed = 7) {
		Play.Fresh();
		// Seeding before the load makes the board's random draws repeat for a given seed.
		UnityEngine.Random.seed = seed;
		Application.LoadLevel("breakout");
		// One frame starts the scene's scripts; currentLevel is set only after that and before the
		// wait, in which the board is built for it.
		Engine.Step(Host.Frame);
		Game.currentLevel = level;
		Play.Run("wait 1");
		return Game;
	}

	static string Printed(params string[] lines) {
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		// The finally restores the console even when a command throws, so later tests still print.
		try {
			Play.Run(lines);
		} finally {
			Console.SetOut(console);
		}
		return output.ToString();
	}

	[Fact]
	public void ArcadeButtonOpensBreakoutAndExitReturnsToTheTownItCameFrom() {
		Play.NewGame();
		Play.Run("click ArcadeButton", "wait 1");
		Assert.Equal("breakout", Application.loadedLevelName);
		Assert.Contains("[StartButton]", Host.Show());
		Assert.DoesNotContain("[MapButton]", Host.Show());
		Play.Run("click ExitButton", "wait 1");
		Assert.Equal("EvansCity3D", Application.loadedLevelName);
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void StartButtonStartsPlayThePaddleMovesWithinItsBoundsAndTheBallKeepsItsSpeedBand() {
		Game game = Arcade();
		Transform paddle = GameObject.Find("Paddle").transform;
		Rigidbody2D ball = GameObject.Find("Ball").GetComponent<Rigidbody2D>();
		// Play is paused until StartButton is clicked, and a left press leaves the paddle at 2.37.
		Assert.Equal(0f, Time.timeScale);
		Play.Run("key left 1");
		Assert.Equal(2.37f, paddle.position.x);
		Assert.Equal("- [StartButton]", Play.Run("click StartButton"));
		Assert.Equal(1f, Time.timeScale);
		Play.Run("key left 1");
		// Each key step moves the paddle 0.25: one left step gives 2.12 and two right steps give
		// 2.62, while twenty steps stop at the bounds 0.5 and 4.2.
		Assert.Equal(2.12f, paddle.position.x, 2);
		Play.Run("key d 2");
		Assert.Equal(2.62f, paddle.position.x, 2);
		Play.Run("key a 20");
		Assert.Equal(0.5f, paddle.position.x);
		Play.Run("key right 20");
		Assert.Equal(4.2f, paddle.position.x);
		Assert.InRange(Vector2.SqrMagnitude(ball.velocity), 16f, 35f);
		Play.Run("hit Ball Paddle", "wait 0.1");
		Assert.Equal("bounce02", Sound.lastPlayed.name);
		Assert.True(ball.velocity.x < 0);
		Assert.InRange(Vector2.SqrMagnitude(ball.velocity), 16f, 35f);
	}

	[Fact]
	public void HitBrickPlaysItsBlipScoresItAndAClearedBoardGoesToTheNextLevel() {
		Game game = Arcade();
		Play.Run("click StartButton");
		GameObject brick = GameObject.Find("Brick");
		Color color = brick.GetComponent<SpriteRenderer>().color;
		Assert.Equal("- scoreLabel: Score: 0\n+ scoreLabel: Score: " + points[color], Play.Run("hit Ball Brick"));
		Assert.Equal("blip0" + (points[color] - 1), Sound.lastPlayed.name);
		Assert.Equal(color, GameObject.Find("Burst").GetComponent<ParticleSystem>().startColor);
		Assert.NotSame(brick, GameObject.Find("Brick"));
		Assert.Equal(17, game.totalBricksLeft);
		while (GameObject.Find("Brick") != null) {
			Play.Run("hit Ball Brick");
		}
		Play.Run("wait 0.5");
		Assert.Contains("levelLabel: Level: 2", Host.Show());
		Assert.Contains("[StartButton]", Host.Show());
		Assert.Equal(28, game.bricks.Count);
	}

	[Fact]
	public void BottomWallCostsALifeAndTheLastOneSavesTheHighScoreAndGameOverRestarts() {
		Game game = Arcade();
		Play.Run("click StartButton", "hit Ball Brick", "hit Ball Brick");
		int score = game.score;
		Play.Run("key left 1");
		// The paddle was first moved left to 2.12; losing a life pauses play and puts it back at
		// 2.37.
		Assert.Equal("- livesLabel: Lives: 3\n+ [TryAgainButton]\n+ livesLabel: Lives: 2", Play.Run("hit Ball BottomWall"));
		Assert.Equal("crash01", Sound.lastPlayed.name);
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal(2.37f, GameObject.Find("Paddle").transform.position.x);
		Play.Run("click TryAgainButton");
		Assert.Equal(1f, Time.timeScale);
		Play.Run("hit Ball BottomWall", "click TryAgainButton");
		// The third loss ends the game and stores the score as the high score.
		Assert.Equal("- livesLabel: Lives: 1\n+ [GameOverButton]\n+ livesLabel: Lives: 0", Play.Run("hit Ball BottomWall"));
		Assert.Equal(score, PlayerPrefs.GetInt("player_highscore"));
		Play.Run("click GameOverButton", "wait 0.1");
		Assert.Contains("highscoreLabel: High Score: " + score, Host.Show());
		Assert.Contains("livesLabel: Lives: 3", Host.Show());
		Assert.Contains("scoreLabel: Score: 0", Host.Show());
	}

	[Fact]
	public void SoundButtonTogglesTheSoundAndTheChoiceIsRememberedAtTheNextStart() {
		Arcade();
		SpriteRenderer button = GameObject.Find("SoundButton").GetComponent<SpriteRenderer>();
		Play.Run("tap SoundButton");
		Assert.True(Sound.mute);
		Assert.Equal("soundOffSprite", button.sprite.name);
		// Reloading without Play.Fresh keeps the prefs, so the muted choice comes back.
		Application.LoadLevel("breakout");
		Play.Run("wait 0.1");
		Assert.True(Sound.mute);
		Assert.Equal("soundOffSprite", GameObject.Find("SoundButton").GetComponent<SpriteRenderer>().sprite.name);
		Play.Run("tap SoundButton");
		Assert.False(Sound.mute);
		Assert.Equal(1, PlayerPrefs.GetInt("player_soundOn"));
	}

	/// <summary>
	/// Full boards: level 1 is 3 by 6 = 18, level 2 is 4 by 7 = 28 and level 3 is 7 by 7 = 49, and
	/// every brick counts in totalBricksLeft.
	/// </summary>
	[Theory]
	[InlineData(1, 3, 6)]
	[InlineData(2, 4, 7)]
	[InlineData(3, 7, 7)]
	public void TheFirstThreeBoardsAreFull(int level, int cols, int rows) {
		Game game = Arcade(level);
		Assert.Equal(cols * rows, game.bricks.Count);
		Assert.Equal(cols * rows, game.totalBricksLeft);
	}

	[Fact]
	public void LevelFourHasEmptySpotsAndLaterBoardsAreOfRandomSize() {
		Game game = Arcade(4);
		Assert.InRange(game.bricks.Count, 1, 23);
		for (int seed = 0; seed < 5; seed++) {
			// Level 5 is sized at random; five seeds check that each roll stays within 2 to 6
			// columns and 2 to 7 rows.
			game = Arcade(5, seed);
			Assert.InRange(game.howManyBrickCols, 2, 6);
			Assert.InRange(game.howManyBrickRows, 2, 7);
			Assert.InRange(game.bricks.Count, 1, game.howManyBrickCols * game.howManyBrickRows);
		}
	}

	[Fact]
	public void EachColourScoresItsOwnPointsAndBlip() {
		Game game = Arcade();
		Play.Run("click StartButton");
		HashSet<Color> seen = new HashSet<Color>();
		for (GameObject brick = GameObject.Find("Brick"); brick != null; brick = GameObject.Find("Brick")) {
			Color color = brick.GetComponent<SpriteRenderer>().color;
			int before = game.score;
			Play.Run("hit Ball Brick");
			Assert.Equal(points[color], game.score - before);
			Assert.Equal("blip0" + (points[color] - 1), Sound.lastPlayed.name);
			seen.Add(color);
		}
		Assert.Equal(6, seen.Count);
	}

	[Fact]
	public void AGameOverBelowTheHighScoreKeepsIt() {
		Play.Fresh();
		// Set after Play.Fresh and before the load, so the arcade reads 100 at start; one brick
		// scores at most 7, so the game ends below it and 100 is kept.
		PlayerPrefs.SetInt("player_highscore", 100);
		Application.LoadLevel("breakout");
		Play.Run("wait 1", "click StartButton", "hit Ball Brick");
		for (int i = 0; i < 3; i++) {
			Play.Run("hit Ball BottomWall", "click TryAgainButton");
		}
		Assert.Contains("[GameOverButton]", Host.Show());
		Assert.Equal(100, PlayerPrefs.GetInt("player_highscore"));
	}

	[Fact]
	public void PressingABuildingButtonGrowsItAndReleasingTicksAndReturnsIt() {
		Play.NewGame();
		GameObject bank = GameObject.Find("BankButton");
		dfControl control = bank.GetComponent<dfControl>();
		ShrinkButtonTap shrink = bank.GetComponent<ShrinkButtonTap>();
		// The handlers are called directly; half a second of pressing grows the control to 110 by
		// 44, and half a second after release it is back to height 40.
		shrink.OnMouseDown(control, new dfMouseEventArgs());
		Play.Run("wait 0.5");
		Assert.Equal(44f, control.Height, 2);
		Assert.Equal(110f, control.Width, 2);
		shrink.OnMouseUp(control, new dfMouseEventArgs());
		Assert.Equal("tick", GameObject.Find("Player").GetComponent<AudioSource>().lastPlayed.name);
		Play.Run("wait 0.5");
		Assert.Equal(40f, control.Height, 2);
	}

	[Fact]
	public void LoanButtonPlaysItsTweenOnClickAndATweenlessOneLogsAnError() {
		Play.NewGame();
		Play.Run("send HelpSystem showLoanWarning", "wait 2");
		dfTweenPlayableBase tween = GameObject.Find("LoanUpSoonButtonTween").GetComponent<dfTweenPlayableBase>();
		Assert.False(tween.IsPlaying);
		Play.Run("click 15DaysLeftLoanButton");
		Assert.True(tween.IsPlaying);
		// A PlayTweenOnClick is added to a button that has no tween; its click prints an error,
		// which Printed captures from the console.
		Host.Control<dfButton>("NoTweenButton", null).gameObject.AddComponent<PlayTweenOnClick>();
		Assert.Contains("Error: No tween assigned and no tween found on gameobject (NoTweenButton)", Printed("click NoTweenButton"));
	}

	[Fact]
	public void FightSunburstTurnsThirtyDegreesASecondAndTheLightStaysDim() {
		Play.Fresh();
		Application.LoadLevel("FightScene");
		Play.Run("wait 0.1");
		Transform sunburst = GameObject.Find("Sunburst").transform;
		Light light = GameObject.Find("FightLight").GetComponent<Light>();
		float z = sunburst.localEulerAngles.z;
		// Twenty waits of 0.5 make 10 seconds; the angle must drop by 300, which is 30 degrees a
		// second, and the light is checked to stay within 0.1 to 0.5 each time.
		for (int i = 0; i < 20; i++) {
			Play.Run("wait 0.5");
			Assert.InRange(light.intensity, 0.1f, 0.5f);
		}
		Assert.Equal(z - 300, sunburst.localEulerAngles.z, 2);
	}
}
