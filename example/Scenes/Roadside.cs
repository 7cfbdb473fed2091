// RandomScene: Random_Event with the yes/no question, the info popup (shown by its tween in the
// scene file, so always shown here) with its okay button, the loot slots and a hidden alert.
using UnityEngine;

public static partial class Scenes {
	public static void Roadside() {
		Random_Event roadside = Host.Add<Random_Event>(Host.Make("Random_Event"));
		GameObject root = roadside.gameObject;
		roadside.yesNoPanel = RoadsidePanel("YesNoPanel", root);
		roadside.encounterLabel = Host.Control<dfLabel>("EncounterLabel", roadside.yesNoPanel.gameObject);
		Host.Control<dfButton>("YesButton", roadside.yesNoPanel.gameObject);
		Host.Control<dfButton>("NoButton", roadside.yesNoPanel.gameObject);
		roadside.fightRunPanel = RoadsidePanel("FightRunPanel", root);
		roadside.searchRunPanel = RoadsidePanel("SearchRunPanel", root);

		roadside.infoPopupPanel = Host.Control<dfPanel>("InfoPopupPanel", root);
		roadside.infoPopupPanelMessage = Host.Control<dfLabel>("InfoPopupMessage", roadside.infoPopupPanel.gameObject);
		Host.Control<dfButton>("InfoPopupOkayButton", roadside.infoPopupPanel.gameObject);

		roadside.alertPopupPanel = RoadsidePanel("AlertPopupPanel", root);
		roadside.alertMessageLabel = Host.Control<dfLabel>("AlertPopupMessage", roadside.alertPopupPanel.gameObject);
		Host.Control<dfButton>("AlertPopupOkayButton", roadside.alertPopupPanel.gameObject);
	}

	static dfPanel RoadsidePanel(string name, GameObject parent) {
		dfPanel panel = Host.Control<dfPanel>(name, parent);
		panel.IsVisible = false;
		return panel;
	}
}
