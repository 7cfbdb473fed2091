// Map: the seven town buttons, the sign and exit under Change_Zone, the scroll panel with the
// you-are-here marker, and the camera moved by drag or arrow keys.
using UnityEngine;

public static partial class Scenes {
	public static void Map() {
		// Change_Zone goes in through Host.Add, so any public field not set below is filled with a
		// child of Map_Code named after it once the builder returns.
		Change_Zone map = Host.Add<Change_Zone>(Host.Make("Map_Code"));
		map.mapScrollPanel = Host.Control<dfScrollPanel>("MapScrollPanel", map.gameObject);
		GameObject panel = map.mapScrollPanel.gameObject;
		map.AnthemCityButton = MapTown("AnthemCityButton", panel, 900, 300);
		map.coalHollowButton = MapTown("CoalHollowButton", panel, 600, 150);
		map.denboButton = MapTown("DenboCountyButton", panel, 300, 500);
		map.DukesPointButton = MapTown("DukesPointButton", panel, 1100, 600);
		map.EastHickoryButton = MapTown("EastHickoryButton", panel, 700, 700);
		map.EvansCityButton = MapTown("EvansCityButton", panel, 400, 250);
		map.WestHickoryButton = MapTown("WestHickoryButton", panel, 150, 750);
		map.youAreHereSprite = Host.Control<dfSprite>("YouAreHereSprite", panel);
		// The marker is the sprite's own object, so moving locationMarker also moves the shown
		// YouAreHereSprite.
		map.locationMarker = map.youAreHereSprite.gameObject;
		map.signButton = Host.Control<dfButton>("SignButton", map.gameObject);
		map.signButton.BackgroundSprite = "RoadSign";
		Host.Control<dfButton>("ExitButton", map.gameObject);

		// MapMoveCamera's still-null fields get their placeholder children under the camera
		// object, not Map_Code.
		Host.Add<MapMoveCamera>(MainCamera());
	}

	static dfButton MapTown(string name, GameObject parent, float x, float y) {
		dfButton button = Host.Control<dfButton>(name, parent);
		// y is given downward and stored negated: EvansCity's (400, 250) becomes Position (400,
		// -250, 0).
		button.Position = new Vector3(x, -y, 0);
		return button;
	}
}
