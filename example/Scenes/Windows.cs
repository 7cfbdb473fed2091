// The player's windows, children of the persistent player object: market, item card, outpost,
// garage, bank, inventory and news radio.
using UnityEngine;

public static partial class Scenes {
	static void Windows(GameObject player, MainPlayer mp) {
	}
}
