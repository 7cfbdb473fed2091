/*
 * Closes the current screen. From the Settings scene it loads MenuScreen; from anywhere else it
 * loads the player's current zone, which is read once in Start.
 */
using UnityEngine;

public class ExitButton : MonoBehaviour {

	GameObject mainPlayer;
	string mainPlayerCurrentZone;
	private AsyncOperation ao;

	void Start ()
	{
		mainPlayer = GameObject.FindGameObjectWithTag ("Player");
		mainPlayerCurrentZone = mainPlayer.GetComponent <MainPlayer> ().getCurrentZone ();
	}

	// Gets called on button click
	public void OnClick (dfControl control, dfMouseEventArgs mouseEvent) 
	{
		if (Application.loadedLevelName == "Settings") {
			ao = Application.LoadLevelAsync ("MenuScreen");
		} else {
			ao = Application.LoadLevelAsync (mainPlayerCurrentZone);
		}
	}

}
