/*
 * Runs the main menu: it finds the Player-tagged object once, greys the continue button while no
 * save exists, and sends each clicked control, by name, to start, resume or configure a game.
 * Starting and resuming both set the player's future zone before loading the travel loader scene
 * asynchronously.
 */
using UnityEngine;

public class MainMenuCode : MonoBehaviour
{
	private GameObject mainPlayer;
	public Transform mainCamera;
	public GameObject flashLight;
	public GameObject gameMenu;
	public GameObject HUDToolbar;	
	public GameObject skipIntroButton;
	public GameObject alertPopup;
	public dfPanel yesNoPanel;
	public dfButton alertButton;
	public dfButton continueButton;
	public dfPanel mainMenuPanel;
	public dfTweenFloat mainMenuTween;
	
	
	void Start()
	{
		// Update and OnClick use this without checking, so a Player-tagged object must exist when
		// the menu starts.
		mainPlayer = GameObject.FindGameObjectWithTag("Player");
	}
	
	void Update()
	{	
		if (mainPlayer.GetComponent<MainPlayer>().checkForSavedGame())
		{
		}
		else
		{
			// The button stays clickable while greyed, so the ContinueButton case checks for a
			// save again.
			continueButton.BackgroundSprite = "ContinueGreyed";
		}
	}

	public void OnClick(dfControl control, dfMouseEventArgs mouseEvent)
	{
		mainPlayer.GetComponent<MainPlayer>().playTick();
		
		switch(control.name) 
		{   
		case("YesAlertButton"):
			// Clears all stored preferences, not just the save, before a new game is set up.
			PlayerPrefs.DeleteAll();
			alertPopup.GetComponent<AlertPopupManager>().closePopup();
			mainPlayer.GetComponent<MainPlayer>().setupNewGame();
			mainPlayer.GetComponent<MainPlayer>().setFutureZone("EvansCity3D");
			Application.LoadLevelAsync("Travel_Loader");
			break;
			
		case("NoAlertButton"):
			alertPopup.GetComponent<AlertPopupManager>().closePopup();
			break;
			
		case("NewGameButton"):
			
			if (mainPlayer.GetComponent<MainPlayer>().checkForSavedGame())
			{
				// Swapping to the yes/no pair makes the answer come back here as YesAlertButton or
				// NoAlertButton.
				alertButton.IsVisible = false;
				yesNoPanel.IsVisible = true;
				alertPopup.GetComponent<AlertPopupManager>().displayMessage("You already have a new game in progress. Do you really want to delete everything and start over?", "Okay", 0);
			}
			else
			{
				mainPlayer.GetComponent<MainPlayer>().setupNewGame();
				mainPlayer.GetComponent<MainPlayer>().setFutureZone("EvansCity3D");
				Application.LoadLevelAsync("Travel_Loader");
			}
			
			break;
			
		case("ContinueButton"):
			
			if (mainPlayer.GetComponent<MainPlayer>().checkForSavedGame())
			{
				mainPlayer.GetComponent<MainPlayer>().loadSavedGame();
				
				// Reads currentZone only after loadSavedGame has run, so resuming goes to the
				// saved zone.
				mainPlayer.GetComponent<MainPlayer>().setFutureZone(mainPlayer.GetComponent<MainPlayer>().currentZone);
		
				Application.LoadLevelAsync("Travel_Loader");
				
			}
			else
			{
				//Do Nothing
			}
			
			break;
			
		case("SettingsButton"):
			mainPlayer.GetComponent<MainPlayer>().setLastZone("MenuScreen", false);
			Application.LoadLevel("Settings");
			break;
			
		default:
			break;
		}
	}

}
