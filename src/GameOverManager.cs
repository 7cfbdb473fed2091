/*
 * Shows the end-of-game totals from MainPlayer, refreshing the four labels every frame in Update;
 * the continue button returns to the menu.
 */
using UnityEngine;

public class GameOverManager : MonoBehaviour {

	GameObject mainPlayer;

	public dfLabel daysSurvivedLabel;
	public dfLabel earnedCashLabel;
	public dfLabel lootersKilledLabel;
	public dfLabel zombiesKilledLabel;

	// Use this for initialization
	void Start () {

		mainPlayer = GameObject.FindGameObjectWithTag ("Player");

	}
	
	public void OnClick (dfControl control, dfMouseEventArgs args) 
	{

		mainPlayer.GetComponent<MainPlayer> ().playTick ();

		if (control.name == "TapToContinueButton") {



			// Every PlayerPrefs key is deleted before loading MenuScreen, so no stored values
			// carry into the next game.
			PlayerPrefs.DeleteAll ();

			Application.LoadLevelAsync ("MenuScreen");

		}

	}

	void Update()
	{

		daysSurvivedLabel.Text = mainPlayer.GetComponent<MainPlayer> ().dayNumber.ToString () + " days";
		earnedCashLabel.Text = "$" + mainPlayer.GetComponent<MainPlayer> ().earnedCash.ToString ();
		zombiesKilledLabel.Text = mainPlayer.GetComponent<MainPlayer> ().zombiesKilled.ToString ();
		lootersKilledLabel.Text = mainPlayer.GetComponent<MainPlayer> ().lootersKilled.ToString ();

	}
}
