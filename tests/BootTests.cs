/*
 * Checks the timing of start-up from a fresh state: the intro scene, the menu theme at its
 * first-run volume, and menu buttons that wait for the camera tween.
 */
using UnityEngine;
using Xunit;

public class BootTests {
	[Fact]
	public void IntroHoldsThreeSecondsThenMenuPlaysItsThemeAtTheFirstRunVolume() {
		Play.Fresh();
		Play.Run("wait 2.5");
		Assert.Equal("EvdaNixIntro", Application.loadedLevelName);
		Play.Run("wait 1.5");
		Assert.Equal("MenuScreen", Application.loadedLevelName);
		Assert.Equal("mainMenuTheme", MusicManager.playing.name);
		Assert.Equal(0.15f, MusicManager.volume);
		Assert.Equal(0.15f, PlayerPrefs.GetFloat("Settings_Volume"));
	}

	[Fact]
	public void MenuButtonsAreClickableOnlyAfterTheCameraTweenEnds() {
		Play.Fresh();
		Play.Run("wait 3.2");
		// At 3.2 seconds the menu's buttons cannot be clicked yet; by 5.2 the tween has ended at
		// (17, 9, 6) and a click is accepted.
		Assert.Equal("no shown control named NewGameButton", Play.Run("click NewGameButton"));
		Assert.NotNull(GameObject.Find("SkipIntroButton"));
		Play.Run("wait 2");
		Assert.Null(GameObject.Find("SkipIntroButton"));
		Assert.Equal(new Vector3(17, 9, 6).ToString(), GameObject.Find("Main Camera").transform.position.ToString());
		Assert.Equal("", Play.Run("click ContinueButton"));
	}
}
