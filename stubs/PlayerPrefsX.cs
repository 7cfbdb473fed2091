// Stand-in for PlayerPrefsX: booleans stored as PlayerPrefs ints (1 is true).
using UnityEngine;

public class PlayerPrefsX {
	public static void SetBool(string name, bool value) {
		PlayerPrefs.SetInt(name, value ? 1 : 0);
	}

	public static bool GetBool(string name) {
		return PlayerPrefs.GetInt(name) == 1;
	}
}
