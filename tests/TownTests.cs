/*
 * Drives town scenes through the Play harness and checks what each arrival sets up: the zone, HUD
 * labels, music, saved prefs, help tour, loan warning, news prices, pause menu and camera panning.
 * Each test starts from Play.NewGame or Play.Fresh. It sets a day or flag directly on Play.Player,
 * then reloads a town with Arrive so the town's start-up code reads those values. Pan.enabled is
 * used throughout as the sign that no tour or window is blocking the town.
 */
using UnityEngine;
using Xunit;

public class TownTests {
	/// <summary>
	/// Loads the town and waits 0.2 seconds so its start-up code has run before any assert; every
	/// re-arrival in these tests goes through here.
	/// </summary>
	static void Arrive(string town) {
		Application.LoadLevel(town);
		Play.Run("wait 0.2");
	}

	static PanCamera Pan {
		// Looked up anew on each access, so it follows whatever main camera the latest load left.
		get { return Camera.main.GetComponent<PanCamera>(); }
	}

	[Fact]
	public void ArrivalSetsZoneHudBannerTrackAndSavesAndDayOneStartsTheTour() {
		Play.NewGame();
		string shown = Host.Show();
		Assert.Equal("EvansCity3D", Play.Player.currentZone);
		Assert.Contains("DayNumberLabel: 1", shown);
		Assert.Contains("CityNameLabel: Evans City", shown);
		Assert.Contains("citySounds01", shown);
		Assert.Contains("[Panel01NextButton]", shown);
		// Day one starts the help tour, so panning is off here; on day 2 it is on.
		Assert.False(Pan.enabled);
		Assert.Equal("EvansCity3D", PlayerPrefs.GetString("player_currentZone"));

		// Set before the second arrival so that the saved day read afterwards is 2, which shows
		// the arrival wrote the current day to PlayerPrefs.
		Play.Player.dayNumber = 2;
		Arrive("DenboCounty3D");
		Assert.Contains("CityNameLabel: Denbo County", Host.Show());
		Assert.Equal("Cortmans", Play.Player.areaSignHeader.SpriteName);
		Assert.Equal("citySounds02", MusicManager.playing.name);
		Assert.True(Pan.enabled);
		Assert.Equal(2, PlayerPrefs.GetInt("player_dayNumber"));
	}

	[Fact]
	public void UnpaidLoanOnDayFifteenShowsTheWarningUntilClicked() {
		Play.NewGame();
		Play.Player.dayNumber = 15;
		Arrive("DukesPoint3D");
		Assert.False(Pan.enabled);
		// Play.Run returns a report string: a click lists the control, and a second click on the
		// now hidden button reports that it is missing.
		Assert.Equal("- [15DaysLeftLoanButton]", Play.Run("click 15DaysLeftLoanButton"));
		Assert.True(Pan.enabled);
		Assert.Equal("no shown control named 15DaysLeftLoanButton", Play.Run("click 15DaysLeftLoanButton"));

		// With the loan paid, the same town on day 15 opens with panning on, so no warning blocks
		// it.
		Play.Player.isLoanPaid = true;
		Arrive("DukesPoint3D");
		Assert.True(Pan.enabled);
	}

	[Fact]
	public void NoNewsEventBeforeDayFour() {
		Play.NewGame();
		Play.Player.dayNumber = 3;
		// Twenty seeds give twenty different sets of rolls; none of them may start a news alert on
		// day 3.
		for (int seed = 0; seed < 20; seed++) {
			Random.seed = seed;
			Arrive("DukesPoint3D");
		}
		Assert.False(Play.Player.eventData.isAlertActive);
	}

	/// <summary>
	/// Writes into the player's own eventData and returns that same object, so a reference kept by
	/// a test also sees later calls to this helper.
	/// </summary>
	static MainPlayer.NewsEvent News(string town, string item, int daysAvailable, int daysSince) {
		MainPlayer.NewsEvent news = Play.Player.eventData;
		news.location = town;
		news.items.Clear();
		news.items.Add(item);
		news.increase = true;
		news.daysAvailable = daysAvailable;
		news.daysSinceAlertActive = daysSince;
		news.isAlertActive = true;
		return news;
	}

	[Fact]
	public void ArrivingInTheEventsTownAppliesItsPricesOnlyWhileItLasts() {
		Play.NewGame();
		// daysAvailable 2 and daysSinceAlertActive 2: the first arrival applies the ALL prices
		// (ammo min 110, lux max 200) and ends the alert, so the second arrival finds the prices
		// back at 0.
		MainPlayer.NewsEvent news = News("AnthemCity3D", "ALL", 2, 2);
		Arrive("AnthemCity3D");
		Assert.Equal(110, Play.Player.AMMO_PRICE_MIN);
		Assert.Equal(200, Play.Player.LUX_PRICE_MAX);
		Assert.False(news.isAlertActive);
		Arrive("AnthemCity3D");
		Assert.Equal(0, Play.Player.AMMO_PRICE_MIN);

		// Here daysSinceAlertActive 4 is past daysAvailable 3: no price applies, and news, being
		// the same object, still reports the alert as active.
		News("WHickory3D", "ammo", 3, 4);
		Arrive("WHickory3D");
		Assert.Equal(0, Play.Player.AMMO_PRICE_MIN);
		Assert.True(news.isAlertActive);
	}

	[Fact]
	public void PauseHidesTheBarsBackRestoresEscapeTogglesSettingsAndMapLoad() {
		Play.NewGame();
		Play.Run("click SkipButton", "click PauseButton");
		Assert.False(Play.Player.topHUDBar.activeInHierarchy);
		Assert.False(Play.Player.bottomHUDBar.activeInHierarchy);
		Assert.True(Play.Player.pauseMenu.activeInHierarchy);
		Play.Run("click HUD_BackButton");
		Assert.True(Play.Player.topHUDBar.activeInHierarchy);
		Assert.False(Play.Player.pauseMenu.activeInHierarchy);

		// Escape opens the pause menu and closes it again; when the menu was opened by the button,
		// escape also brings both HUD bars back.
		Play.Run("key escape");
		Assert.True(Play.Player.pauseMenu.activeInHierarchy);
		Play.Run("key escape");
		Assert.False(Play.Player.pauseMenu.activeInHierarchy);
		Play.Run("click PauseButton", "key escape");
		Assert.False(Play.Player.pauseMenu.activeInHierarchy);
		Assert.True(Play.Player.topHUDBar.activeInHierarchy);
		Assert.True(Play.Player.bottomHUDBar.activeInHierarchy);

		Play.Run("click MapButton", "wait 0.2");
		Assert.Equal("Map", Application.loadedLevelName);
		Arrive("EvansCity3D");
		Play.Run("click PauseButton", "click HUD_SettingsButton", "wait 0.2");
		Assert.Equal("Settings", Application.loadedLevelName);
		// After Settings is opened from the pause menu, lastZone still names the town that was
		// left.
		Assert.Equal("EvansCity3D", Play.Player.lastZone);
	}

	[Fact]
	public void EscapeOnTheMenuQuits() {
		Play.Fresh();
		Play.Run("wait 4", "key escape");
		Assert.True(Application.quit);
	}

	[Fact]
	public void HelpTourGoesThroughSixPanelsWithTheBubAndSkipClosesIt() {
		Play.NewGame();
		Animation bub = GameObject.Find("BubHelper").GetComponent<Animation>();
		// Checks the helper's animation at each stage of the tour: waving at panel 1, talking at
		// panel 3, waving at panel 6, then removed once panel 6 is closed.
		Assert.Equal("bubWave", bub.playing);
		Play.Run("click Panel01NextButton", "click Panel02NextButton");
		Assert.True(GameObject.Find("Panel03").GetComponent<dfPanel>().IsVisible);
		Assert.Equal("bubTalk", bub.playing);
		Play.Run("click Panel03NextButton", "click Panel04NextButton", "click Panel05NextButton");
		Assert.Equal("bubWave", bub.playing);
		Play.Run("click Panel06NextButton");
		Assert.Null(GameObject.Find("BubHelper"));
		Assert.True(Pan.enabled);

		Arrive("EvansCity3D");
		// Skip after the first panel hides the rest of the tour and removes the helper at once.
		Play.Run("click Panel01NextButton", "click SkipButton");
		Assert.False(GameObject.Find("Panel02").GetComponent<dfPanel>().IsVisible);
		Assert.Null(GameObject.Find("BubHelper"));
		Assert.True(Pan.enabled);
	}

	[Fact]
	public void TownCameraPansWithTheArrowKeysWithinItsBoundsAndNotUnderAWindow() {
		Play.NewGame();
		Play.Run("click SkipButton");
		float x = Camera.main.transform.position.x;
		// Each key is held for the given number of seconds; one second moves more than 10 units,
		// and five more end exactly on the xMin bound.
		Play.Run("key left 1");
		Assert.True(Camera.main.transform.position.x > x + 10);
		Play.Run("key left 5");
		Assert.Equal(Pan.xMin, Camera.main.transform.position.x);
		Play.Run("key right 10");
		Assert.Equal(Pan.xMax, Camera.main.transform.position.x);

		// While the bank window is open, the same key leaves x at xMax.
		Play.Run("click BankButton");
		Play.Run("key left 1");
		Assert.Equal(Pan.xMax, Camera.main.transform.position.x);
	}
}
