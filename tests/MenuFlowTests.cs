/*
 * Walks the menu, settings, save and death flows across program starts: Host.Start begins a new
 * run while PlayerPrefs keeps the saved game, so a save made by one run is seen by the next.
 * ToMenu waits out the intro and camera tween, and Shown matches whole lines of Host.Show, so a
 * greyed button's line differs from an active one's.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class MenuFlowTests {
	static void ToMenu() {
		Play.Run("wait 5");
		Assert.Equal("MenuScreen", Application.loadedLevelName);
	}

	static string Label(string name) {
		return GameObject.Find(name).GetComponent<dfLabel>().Text;
	}

	/// <summary>Whether show prints that line.</summary>
	static bool Shown(string line) {
		// Whole-line match: [ContinueButton] does not match the greyed line [ContinueButton]
		// ContinueGreyed.
		return Host.Show().Split('\n').Contains(line);
	}

	[Fact]
	public void NewGameArrivesInEvansCityAndAsksFirstOverASave() {
		MainPlayer p = Play.NewGame();
		// A new run starts on day 1 with 2000 cash, a 2200 loan, 30 trunk space and 2 seats.
		Assert.Equal(new[] { 1, 2000, 2200, 30, 2 }, new[] { p.dayNumber, p.cash, p.loanAmount, p.cars.trunkSpace, p.cars.carSeatsTotal });
		Assert.Equal("Evans City", Label("CityNameLabel"));
		Assert.Equal("1", Label("DayNumberLabel"));
		p.dayNumber = 6;
		// Saving day 6 makes the next start show Continue and ask before New Game overwrites it.
		p.saveGame();

		Host.Start();
		ToMenu();
		Assert.True(Shown("[ContinueButton]"));
		Play.Run("click NewGameButton");
		Assert.True(Shown("[YesAlertButton]"));
		Assert.Equal("NewGameButton can't be clicked under the open popup", Play.Run("click NewGameButton"));
		Play.Run("click NoAlertButton", "wait 1");
		Assert.False(Shown("[NoAlertButton]"));
		Assert.Equal("MenuScreen", Application.loadedLevelName);
		// No leaves the saved day 6 in place.
		Assert.Equal(6, PlayerPrefs.GetInt("player_dayNumber"));
		Play.Run("click NewGameButton", "click YesAlertButton", "wait 2");
		Assert.Equal("EvansCity3D", Application.loadedLevelName);
		Assert.Equal(1, Play.Player.dayNumber);
		Assert.Equal("1", Label("DayNumberLabel"));
	}

	[Fact]
	public void ContinueIsGreyedAndDoesNothingWithoutASave() {
		Play.Fresh();
		ToMenu();
		Assert.True(Shown("[ContinueButton] ContinueGreyed"));
		Play.Run("click ContinueButton", "wait 2");
		Assert.Equal("MenuScreen", Application.loadedLevelName);
	}

	[Fact]
	public void ARunSavedByOneStartIsContinuedByTheNext() {
		MainPlayer p = Play.NewGame();
		p.cash = 1234;
		p.dayNumber = 3;
		p.invFood = 7;
		p.cars.garage.Add("Pickup");
		p.setCurrentZone("DukesPoint3D");
		// The save holds the zone, so Continue loads Dukes Point rather than Evans City.
		p.saveGame();

		Host.Start();
		ToMenu();
		Play.Run("click ContinueButton", "wait 2");
		Assert.Equal("DukesPoint3D", Application.loadedLevelName);
		p = Play.Player;
		Assert.Equal(new[] { 1234, 3, 7 }, new[] { p.cash, p.dayNumber, p.invFood });
		Assert.Equal(new[] { "Pickup" }, p.cars.garage);
		Assert.Equal("Dukes Point", Label("CityNameLabel"));
		Assert.Equal("3", Label("DayNumberLabel"));
	}

	[Fact]
	public void SettingsFromTheMenuKeepMusicAndVolumeAcrossStarts() {
		Play.Fresh();
		ToMenu();
		Play.Run("click SettingsButton", "click CreditsButton");
		Assert.Equal("Settings", Application.loadedLevelName);
		Assert.True(Shown("BuildVersionLabel: Build: 1.0"));
		Assert.True(Shown("[CreditExitButton]"));
		Play.Run("click CreditExitButton");
		Assert.False(Shown("[CreditExitButton]"));
		// The music check and a volume of 0.5 are what the next start must bring back.
		Play.Run("click EnableMusicCheck", "slide VolumeSlider 0.5");
		Assert.Equal(0.5f, MusicManager.volume);
		Play.Run("click ExitButton", "wait 0.1");
		Assert.Equal("MenuScreen", Application.loadedLevelName);
		PlayerPrefs.Save(); // what the engine does when the program quits

		Host.Start();
		ToMenu();
		Assert.Equal(0.5f, MusicManager.volume);
		Play.Run("click SettingsButton", "wait 0.1");
		Assert.True(GameObject.Find("EnableMusicCheck").GetComponent<dfCheckbox>().IsChecked);
		Assert.Equal(0.5f, GameObject.Find("VolumeSlider").GetComponent<dfSlider>().Value);
	}

	[Fact]
	public void SettingsFromTheHudExitToTheTownAndDeleteTheSaveOnYes() {
		Play.NewGame();
		Play.Run("click PauseButton", "click HUD_SettingsButton", "wait 0.1");
		Assert.Equal("Settings", Application.loadedLevelName);
		// Opened from the town HUD, Settings exits back to the town.
		Play.Run("click ExitButton", "wait 0.1");
		Assert.Equal("EvansCity3D", Application.loadedLevelName);

		Play.Run("click HUD_SettingsButton", "wait 0.1", "click deleteSavedGameButton");
		Assert.Equal("ExitButton can't be clicked under the open popup", Play.Run("click ExitButton"));
		// No closes the popup and leaves the save.
		Play.Run("click NoDeleteButton");
		Assert.False(Shown("[NoDeleteButton]"));
		Assert.True(Play.Player.checkForSavedGame());
		Play.Run("click deleteSavedGameButton", "click YesDeleteButton", "wait 3");
		Assert.Equal("MenuScreen", Application.loadedLevelName);
		Assert.False(Play.Player.checkForSavedGame());
		Assert.True(Shown("[ContinueButton] ContinueGreyed"));
	}

	[Fact]
	public void DeathShowsTheRunThenTapToContinueWipesTheSave() {
		MainPlayer p = Play.NewGame();
		p.cash = 5000;
		// Cash is raised to 5000 and then dropped to 300, yet the death screen must read $5000,
		// not the cash held at the end.
		p.cash = 300;
		p.dayNumber = 9;
		p.zombiesKilled = 12;
		p.lootersKilled = 3;
		// Zero health plus checkPlayerDead sent to Player loads the GameOver scene.
		p.health = 0;
		Play.Run("send Player checkPlayerDead", "wait 0.1");
		Assert.Equal("GameOver", Application.loadedLevelName);
		Assert.Equal("deathTheme", MusicManager.playing.name);
		Assert.Equal(new[] { "9 days", "$5000", "12", "3" }, new[] { "DaysSurvivedLabel", "EarnedCashLabel", "ZombiesKilledLabel", "LootersKilledLabel" }.Select(Label));
		Play.Run("click TapToContinueButton", "wait 2");
		Assert.Equal("MenuScreen", Application.loadedLevelName);
		Assert.True(Shown("[ContinueButton] ContinueGreyed"));
	}

	/// <summary>Both exit parts on one object: ExitButton answers a click, InventoryExit a mouse tap.</summary>
	static GameObject PlaceExit() {
		GameObject exit = Host.Make("ExitButton");
		exit.AddComponent<dfButton>();
		exit.AddComponent<ExitButton>();
		exit.AddComponent<InventoryExit>();
		exit.AddComponent<Collider2D>();
		exit.transform.position = new Vector3(5000, 5000, 0);
		Play.Run("wait 0.1");
		return exit;
	}

	[Fact]
	public void ExitsReturnToTheZoneOfOpeningOrFromSettingsToTheMenu() {
		MainPlayer p = Play.NewGame();
		Play.Run("click MapButton", "wait 0.1");
		GameObject exit = PlaceExit();
		// The zone changes after the map was opened, yet the exit returns to Evans City, where the
		// map was opened from.
		p.setCurrentZone("DukesPoint3D");
		dfGUIManager.Click(exit.GetComponent<dfButton>());
		Play.Run("wait 0.1");
		Assert.Equal("EvansCity3D", Application.loadedLevelName);

		Play.Run("click MapButton", "wait 0.1");
		exit = PlaceExit();
		// A tap on the exit while traveled is set also returns to Evans City and clears the flag.
		p.traveled = true;
		Input.Click(exit.transform.position);
		Play.Run("wait 0.1");
		Assert.Equal("EvansCity3D", Application.loadedLevelName);
		Assert.False(p.traveled);

		Play.Run("click PauseButton", "click HUD_SettingsButton", "wait 0.1");
		// The same exit placed in Settings reached from the HUD goes to the menu.
		dfGUIManager.Click(PlaceExit().GetComponent<dfButton>());
		Play.Run("wait 0.1");
		Assert.Equal("MenuScreen", Application.loadedLevelName);

		Play.Run("wait 2", "click SettingsButton", "wait 0.1");
		// In Settings opened from the menu it stays at the menu.
		Input.Click(PlaceExit().transform.position);
		Play.Run("wait 0.1");
		Assert.Equal("MenuScreen", Application.loadedLevelName);
	}

	[Fact]
	public void EverySavedFieldComesBackUnderItsKey() {
		MainPlayer p = Play.NewGame();
		object[] parts = { p, p.cars, p.invBoughtFor };
		int n = 1;
		foreach (object part in parts) {
			// Each int field gets its own number, 1, 2, 3 and on across the player, its cars and
			// invBoughtFor, so two fields saved under swapped keys would not match.
			foreach (FieldInfo f in part.GetType().GetFields().Where(f => f.FieldType == typeof(int))) {
				f.SetValue(part, n++);
			}
		}
		p.clanName = "Clan";
		p.lastZone = "CoalHollow3D";
		p.isLoanPaid = p.hasArmor = p.hasCar = p.hasBeenToMarket = p.hasBeenToGarage = true;
		p.saveGame();

		Host.Start();
		MainPlayer q = Play.Player;
		// After Host.Start there is a new player, which must read every value back from the save.
		q.loadSavedGame();
		object[] loaded = { q, q.cars, q.invBoughtFor };
		for (int i = 0; i < parts.Length; i++) {
			foreach (FieldInfo f in parts[i].GetType().GetFields().Where(f => f.FieldType == typeof(int))) {
				if (f.Name.EndsWith("_MIN") || f.Name.EndsWith("_MAX") || f.Name.StartsWith("savedOutpost") || f.Name == "musicTrackPlaying" || f.Name == "trunkSpaceUsed") {
					continue;
				}
				// The field name is the failure message, naming the one that came back wrong.
				Assert.True(f.GetValue(parts[i]).Equals(f.GetValue(loaded[i])), f.Name);
			}
		}
		Assert.Equal(new[] { "Clan", "CoalHollow3D" }, new[] { q.clanName, q.lastZone });
		Assert.True(q.isLoanPaid && q.hasArmor && q.hasCar && q.hasBeenToMarket && q.hasBeenToGarage);
	}
}
