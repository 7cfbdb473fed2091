// Settings: music checkbox, volume slider, build label, credits, the delete-save popup and Exit,
// all under Settings_Manager, whose OnClick handles them by name.
using UnityEngine;

public static partial class Scenes {
	public static void Settings() {
		Settings_Manager settings = Host.Add<Settings_Manager>(Host.Make("Settings_Manager"));
		GameObject root = settings.gameObject;
		settings.enableMusicCheck = Host.Control<dfCheckbox>("EnableMusicCheck", root);
		settings.volumeSlider = Host.Control<dfSlider>("VolumeSlider", root);
		settings.buildVersionLabel = Host.Control<dfLabel>("BuildVersionLabel", root);
		// Set after the script is added; when Engine.Switch runs this builder, Awake and Start
		// come only after it returns, so they already see "1.0".
		settings.buildVersion = "1.0";
		Host.Control<dfButton>("CreditsButton", root);
		settings.creditsPanel = Host.Control<dfPanel>("CreditsPanel", root);
		// Credits and the delete-save popup start hidden, and each has its own close or yes/no
		// buttons as children.
		settings.creditsPanel.IsVisible = false;
		Host.Control<dfButton>("CreditExitButton", settings.creditsPanel.gameObject);
		Host.Control<dfButton>("deleteSavedGameButton", root);
		settings.yesNoDeleteSavedGamePopup = Host.Control<dfPanel>("YesNoDeleteSavedGamePopup", root);
		settings.yesNoDeleteSavedGamePopup.IsVisible = false;
		// The fade tween sits inside the popup it fades.
		settings.fadeInDeleteSavedGameTween = Host.Control<dfTweenFloat>("FadeInDeleteSavedGameTween", settings.yesNoDeleteSavedGamePopup.gameObject);
		Host.Control<dfButton>("YesDeleteButton", settings.yesNoDeleteSavedGamePopup.gameObject);
		Host.Control<dfButton>("NoDeleteButton", settings.yesNoDeleteSavedGamePopup.gameObject);
		Host.Control<dfButton>("ExitButton", root);
		// Order does not matter here: Engine.Wake does nothing while building, so no script wakes
		// until the whole builder has run.
		MainCamera();
	}
}
