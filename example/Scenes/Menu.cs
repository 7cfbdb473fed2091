// MenuScreen: the menu buttons under MainMenuCode, shown when the camera's intro tween ends;
// the menu's own alert popup with the yes/no pair.
using UnityEngine;

public static partial class Scenes {
	public static void Menu() {
		MainMenuCode menu = Host.Add<MainMenuCode>(Host.Make("MainMenuCode"));
		// GameMenu holds New Game, Continue and Settings; SkipIntroButton sits outside it, on the
		// menu's own object.
		menu.gameMenu = Host.Make("GameMenu", menu.gameObject, false);
		Host.Control<dfButton>("NewGameButton", menu.gameMenu);
		menu.continueButton = Host.Control<dfButton>("ContinueButton", menu.gameMenu);
		Host.Control<dfButton>("SettingsButton", menu.gameMenu);
		menu.skipIntroButton = Host.Control<dfButton>("SkipIntroButton", menu.gameObject).gameObject;

		// The menu reuses the shared alert popup builder and keeps both its object and its okay
		// button.
		AlertPopupManager alert = AlertPopup(menu.gameObject);
		menu.alertPopup = alert.gameObject;
		menu.alertButton = alert.alertOkayButton;
		// The yes/no pair goes inside the alert panel, hidden on its own, beside the okay button.
		menu.yesNoPanel = Host.Control<dfPanel>("YesNoPanel", alert.alertPanel.gameObject);
		menu.yesNoPanel.IsVisible = false;
		Host.Control<dfButton>("YesAlertButton", menu.yesNoPanel.gameObject);
		Host.Control<dfButton>("NoAlertButton", menu.yesNoPanel.gameObject);

		GameObject camera = MainCamera();
		MainCameraFinishTween finish = Host.Add<MainCameraFinishTween>(camera);
		finish.mainCamera = camera.transform;
		finish.gameMenu = menu.gameMenu;
		finish.skipIntroButton = menu.skipIntroButton;
		menu.mainCamera = camera.transform;
		iTween tween = camera.AddComponent<iTween>();
		// The camera starts at y 40 and the tween takes it to y 12 over 1.5 seconds, with x and z
		// unchanged; weFinished is the message named for its end.
		camera.transform.position = new Vector3(17, 40, 6);
		tween.position = new Vector3(17, 12, 6);
		tween.time = 1.5f;
		tween.oncomplete = "weFinished";
	}
}
