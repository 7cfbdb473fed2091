// breakout: the arcade. GameCode with its buttons and labels, the ball, the paddle, the walls, the
// inactive brick and burst prefabs, and the sound button tapped through its collider.
using UnityEngine;

public static partial class Scenes {
	public static void Breakout() {
		// MainCamera tags its camera MainCamera, so the first active object with that tag is this
		// one.
		MainCamera();

		GameObject code = Host.Make("GameCode");
		Game game = Host.Add<Game>(code);
		SoundManager sound = Host.Add<SoundManager>(code);
		code.AddComponent<AudioSource>();
		game.soundManger = sound;
		game.startGameButton = Host.Control<dfButton>("StartButton", code).gameObject;
		game.tryAgainButton = Host.Control<dfButton>("TryAgainButton", code);
		// Try-again and game-over start hidden, so of the three game buttons only StartButton
		// shows before play.
		game.tryAgainButton.IsVisible = false;
		game.gameoverButton = Host.Control<dfButton>("GameOverButton", code);
		game.gameoverButton.IsVisible = false;
		// ExitButton is made but kept in no field, so nothing in this builder links it to Game.
		Host.Control<dfButton>("ExitButton", code);
		game.titleSprite = Host.Make("Title", code);
		game.instructions = Host.Make("Instructions", code).AddComponent<SpriteRenderer>();

		GameObject ball = Host.Make("Ball");
		// The Rigidbody2D goes on before the Ball script, so the ball object already carries it
		// when the script is added.
		ball.AddComponent<Rigidbody2D>();
		Ball b = Host.Add<Ball>(ball);
		b.gameCode = code;
		game.ball = ball;

		Paddle paddle = Host.Add<Paddle>(Host.Make("Paddle"));
		paddle.ball = ball;
		paddle.boundaryLeft = 0.5f;
		paddle.boundaryRight = 4.2f;
		// Ball and Game both get this same paddle object.
		b.paddle = game.paddle = paddle.gameObject;
		Host.Make("Wall");
		Host.Make("BottomWall");

		game.brickHolder = Host.Make("Bricks");
		// Instantiate makes the copy's root active, so bricks cloned from this prefab show while
		// the prefab itself stays out of Engine.Objects and GameObject.Find.
		game.brickPrefab = Host.Make("Brick", null, false);
		game.brickPrefab.AddComponent<SpriteRenderer>();
		GameObject burst = Host.Make("Burst", null, false);
		burst.AddComponent<ParticleSystem>();
		// Copies take their fields by MemberwiseClone, so every cloned brick's particleExplode
		// points at this one Burst object.
		game.brickPrefab.AddComponent<Brick>().particleExplode = burst;

		GameObject button = Host.Make("SoundButton");
		sound.soundButton = button.AddComponent<SpriteRenderer>();
		button.AddComponent<Collider2D>();
	}
}
