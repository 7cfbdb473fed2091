/*
 * Drives the settings menu. Start loads the music checkbox and volume slider from player prefs and
 * subscribes to slider changes. From then on, each slider change is saved and applied to the music
 * at once. OnClick plays a tick and then handles credits, the modal delete-save popup and exit.
 * Deleting wipes all prefs, writes back the saved-game flag and the default volume, and sends the
 * player to MenuScreen through Travel_Loader.
 */
using UnityEngine;

public class Settings_Manager : MonoBehaviour {
	
	public dfCheckbox enableMusicCheck;
	private GameObject mainPlayer;
	private string mainPlayerCurrentZone;
	
	//Saved Game Menu objects
	public dfPanel yesNoDeleteSavedGamePopup;
	public dfTweenFloat fadeInDeleteSavedGameTween;
	public dfSlider volumeSlider;
	private float volume;
	
	public dfLabel buildVersionLabel;
	public string buildVersion;
	
	public dfPanel creditsPanel;
	
	
	// Use this for initialization
	void Start () {
		if (PlayerPrefsX.GetBool("Settings_EnableMusic") == true)
		{
			enableMusicCheck.IsChecked = true;
		} else {
			enableMusicCheck.IsChecked = false;
		}
		
		mainPlayer 						= GameObject.FindGameObjectWithTag("Player");
		mainPlayerCurrentZone 			= mainPlayer.GetComponent<MainPlayer>().getCurrentZone();
		
		// PlayerPrefs.GetFloat returns 0 when the key is absent, so on a first run the slider
		// starts at 0.
		volume 							= PlayerPrefs.GetFloat("Settings_Volume");
		volumeSlider.Value 				= volume;
		
		// Each later slider move saves the value and passes it to MusicManager right away.
		volumeSlider.ValueChanged 		+= HandleValueChanged;
		
		
		buildVersionLabel.Text = "Build: "+buildVersion;
	}
	
	
	void HandleValueChanged(dfControl control, float value)
	{
		PlayerPrefs.SetFloat("Settings_Volume",value);
		MusicManager.setVolume(value,0);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void OnCheckChanged(dfControl control, bool value) 
	{
		// Saves the checkbox's current state rather than the value argument.
		PlayerPrefsX.SetBool("Settings_EnableMusic",enableMusicCheck.IsChecked);
	}
	
	public void OnClick (dfControl control, dfMouseEventArgs mouseEvent) {
		mainPlayer.GetComponent<MainPlayer>().playTick();
		if (control.name == "CreditsButton")
		{
			creditsPanel.IsVisible = true;
		}
		if (control.name == "CreditExitButton")
		{
			creditsPanel.IsVisible = false;
		}
		
		
		if (control.name == "deleteSavedGameButton")
		{
			yesNoDeleteSavedGamePopup.IsVisible 	= true;
			
			fadeInDeleteSavedGameTween.Play();
			
			// Pushed as modal here; the Yes and No buttons both pop it.
			dfGUIManager.PushModal(yesNoDeleteSavedGamePopup);
			
		}
		
		if (control.name == "YesDeleteButton")
		{
			
			//When you start a new game, this is supposed to erase the saved game and CONTINUE hopefully won't find anything to load (HOPEFULLY)!
			PlayerPrefs.DeleteAll();
			dfGUIManager.PopModal();
			
			yesNoDeleteSavedGamePopup.IsVisible 	= false;
			
			
			
			//Quitting this gives you the fade out check which we don't want
			GameObject tempPauseMenuHandler = GameObject.Find("PauseMenu");
			if (tempPauseMenuHandler != null)
			{
				tempPauseMenuHandler.SetActive(false);
			}
			
			PlayerPrefsX.SetBool("player_isSavedGame",false);
			
			//reset the game
			
			//MISCELLANEOUS
			PlayerPrefs.SetFloat("Settings_Volume",0.15f);
			
			
			PlayerPrefs.Save();
			// Goes to the menu through Travel_Loader rather than loading it directly.
			mainPlayer.GetComponent<MainPlayer>().setFutureZone("MenuScreen");
			Application.LoadLevelAsync("Travel_Loader");
			
		}
		
		if (control.name == "NoDeleteButton")
		{
			dfGUIManager.PopModal();
			yesNoDeleteSavedGamePopup.IsVisible 	= false;
		}
		
		if (control.name == "ExitButton")
		{
			string tempLastZone = mainPlayer.GetComponent<MainPlayer>().getLastZone();
			// Returns straight to the zone MainPlayer recorded as last, without Travel_Loader.
			Application.LoadLevel(tempLastZone);
		}
		
	}						 
	
}
