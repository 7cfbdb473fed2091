// EvdaNixIntro: the intro timer and the persistent player object with its HUD, pause menu,
// alert popup and windows.
using UnityEngine;

public static partial class Scenes {
	public static void Intro() {
		Host.Add<IntroCode>(Host.Make("IntroCode"));
		// The player is built in the intro scene only, and every window and popup the towns use
		// hangs under it.
		Player();
	}

	static void Player() {
		GameObject player = Host.Make("Player");
		// With this tag FindGameObjectWithTag("Player") returns this object while it is active.
		player.tag = "Player";
		MainPlayer mp = Host.Add<MainPlayer>(player);
		player.AddComponent<AudioSource>();
		Host.Add<AudioManager>(player);
		Host.Add<iOSMemoryFixer>(player);

		dfPanel hud = Host.Control<dfPanel>("HUDToolbar", player);
		// The MainPlayer keeps the HUD's object, not the dfPanel itself.
		mp.HUDToolbar = hud.gameObject;
		mp.topHUDBar = Host.Make("TopHUDBar", hud.gameObject);
		mp.bottomHUDBar = Host.Make("BottomHUDBar", hud.gameObject);
		// The top bar carries day, city, area sign, health and armor; the bottom bar gets only the
		// map and inventory buttons here, and later the news radio.
		mp.dayNumberLabel = Host.Control<dfLabel>("DayNumberLabel", mp.topHUDBar);
		mp.cityNameLabel = Host.Control<dfLabel>("CityNameLabel", mp.topHUDBar);
		mp.areaSignHeader = Host.Control<dfSprite>("AreaSignHeader", mp.topHUDBar);
		mp.playerHealthProgressBar = Host.Control<dfProgressBar>("HealthBar", mp.topHUDBar);
		mp.playerArmorProgressBar = Host.Control<dfProgressBar>("ArmorBar", mp.topHUDBar);
		Host.Control<dfButton>("PauseButton", mp.topHUDBar);
		Host.Control<dfButton>("MapButton", mp.bottomHUDBar);
		Host.Control<dfButton>("InventoryButton", mp.bottomHUDBar);
		// The pause menu and its back and settings buttons sit under the HUD panel, beside the two
		// bars.
		mp.pauseMenu = Host.Make("PauseMenu", hud.gameObject, false);
		Host.Control<dfButton>("HUD_BackButton", mp.pauseMenu);
		Host.Control<dfButton>("HUD_SettingsButton", mp.pauseMenu);

		// AlertPopup is built first so its object can be handed to every window; all the shops
		// share this one popup.
		Windows(player, mp, AlertPopup(player).gameObject);
	}

	/// <summary>The scene's main camera, tagged as Camera.main finds it.</summary>
	static GameObject MainCamera() {
		GameObject camera = Host.Make("Main Camera");
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		return camera;
	}

	/// <summary>The alert popup: a hidden panel with its message and okay button.</summary>
	static AlertPopupManager AlertPopup(GameObject parent) {
		// AlertPopup returns the manager, so callers reach the panel and the okay button through
		// its fields, as Menu does.
		AlertPopupManager alert = Host.Add<AlertPopupManager>(Host.Make("AlertPopup", parent));
		alert.alertPanel = Host.Control<dfPanel>("AlertPanel", alert.gameObject);
		alert.alertPanel.IsVisible = false;
		alert.alertMessageLabel = Host.Control<dfLabel>("AlertMessageLabel", alert.alertPanel.gameObject);
		alert.alertOkayButton = Host.Control<dfButton>("AlertOkayButton", alert.alertPanel.gameObject);
		return alert;
	}
}
