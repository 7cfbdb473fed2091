// GameOver: the run's days, earned cash and kills, and the button that wipes the save.
using UnityEngine;

public static partial class Scenes {
	public static void GameOver() {
		GameOverManager over = Host.Add<GameOverManager>(Host.Make("GameOverManager"));
		over.daysSurvivedLabel = Host.Control<dfLabel>("DaysSurvivedLabel", over.gameObject);
		over.earnedCashLabel = Host.Control<dfLabel>("EarnedCashLabel", over.gameObject);
		over.zombiesKilledLabel = Host.Control<dfLabel>("ZombiesKilledLabel", over.gameObject);
		over.lootersKilledLabel = Host.Control<dfLabel>("LootersKilledLabel", over.gameObject);
		Host.Control<dfButton>("TapToContinueButton", over.gameObject);
	}
}
