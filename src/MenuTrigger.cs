/*
 * Routes clicks on the town menu buttons by control name. Each store button hides the HUD,
 * switches off camera panning, rebuilds the store first if its new-zone flag is set, opens the
 * window, starts store music and shows the help bubble on a first visit. The arcade button instead
 * stops the music, records the current scene and loads the breakout scene. Start must have found
 * the Player-tagged object before any click arrives.
 */
using UnityEngine;

public class MenuTrigger : MonoBehaviour
{
    GameObject mainPlayer;
    void Start()
    {
        // The player is looked up once and cached; every branch of OnClick goes through this
        // reference.
        mainPlayer = GameObject.FindGameObjectWithTag("Player");
    }
    public void OnClick(dfControl control, dfMouseEventArgs mouseEvent)
    {
        // The tick sound plays for any clicked control, even one whose name matches none of the
        // branches below.
        mainPlayer.GetComponent<MainPlayer>().playTick();
        if (control.name == "BankButton")
        {
            mainPlayer.GetComponent<MainPlayer>().showHUD(false);
            // Panning stays off while a store is open; the outpost's ExitButton turns it back on.
            Camera.main.GetComponent<PanCamera>().enabled = false;
            mainPlayer.GetComponent<OpenBank>().openBank();
            mainPlayer.GetComponent<MainPlayer>().playStoreMusic();
        }

        if (control.name == "GarageButton")
        {
            mainPlayer.GetComponent<MainPlayer>().showHUD(false);
            Camera.main.GetComponent<PanCamera>().enabled = false;
            // Stock is rebuilt before the window opens so the first frame shows the new items.
            if (mainPlayer.GetComponent<MainPlayer>().isNewZoneGarage)
            {
                mainPlayer.GetComponent<OpenGarage>().generateNewGarage();
            }
            mainPlayer.GetComponent<OpenGarage>().openGarage();
            mainPlayer.GetComponent<MainPlayer>().playStoreMusic();
            if (mainPlayer.GetComponent<MainPlayer>().hasBeenToGarage == false)
            {
                // The lookup runs after the window is opened, since GameObject.Find skips inactive
                // objects.
                GameObject garage = GameObject.Find("GarageWindow2.0");
                garage.GetComponent<GarageManager>().bubGameObject.SetActive(true);
                garage.GetComponent<GarageManager>().garageHelpPopup.IsVisible = true;
            }

        }

        if (control.name == "MarketButton")
        {
            mainPlayer.GetComponent<MainPlayer>().showHUD(false);
            Camera.main.GetComponent<PanCamera>().enabled = false;
            if (mainPlayer.GetComponent<MainPlayer>().isNewZone == true)
            {
                mainPlayer.GetComponent<OpenMarket>().generateNewMarket();
            }
            mainPlayer.GetComponent<OpenMarket>().openMarket();
            mainPlayer.GetComponent<MainPlayer>().playStoreMusic();
            if (mainPlayer.GetComponent<MainPlayer>().hasBeenToMarket == false)
            {
                GameObject market = GameObject.Find("MarketWindow2.0");
                market.GetComponent<Market_Handler>().bubGameObject.SetActive(true);
                market.GetComponent<Market_Handler>().marketHelpPopup.IsVisible = true;
            }
        }

        if (control.name == "OutpostButton")
        {
            mainPlayer.GetComponent<MainPlayer>().showHUD(false);
            Camera.main.GetComponent<PanCamera>().enabled = false;
            // The outpost's newOutpost clears this flag itself, so the rebuild happens once per
            // zone.
            if (mainPlayer.GetComponent<MainPlayer>().isNewZoneOutpost == true)
            {
                mainPlayer.GetComponent<OpenOutpost>().generateNewOutpost();
            }
            mainPlayer.GetComponent<OpenOutpost>().openOutpost();
            mainPlayer.GetComponent<MainPlayer>().playStoreMusic();
            // hasBeenToOutpost is set only by the outpost's OutpostHelpNextButton, so the help
            // shows on each visit until it is dismissed that way.
            if (mainPlayer.GetComponent<MainPlayer>().hasBeenToOutpost == false)
            {
                GameObject outpost = GameObject.Find("Outpost2.0");
                outpost.GetComponent<Outpost_Manager2>().bubGameObject.SetActive(true);
                outpost.GetComponent<Outpost_Manager2>().outpostHelpPopup.IsVisible = true;
            }
        }

        if (control.name == "ArcadeButton")
        {

			mainPlayer.GetComponent<MainPlayer>().showHUD(false);
            MusicManager.stop(1.0f);
            // The current scene name is stored before the async load replaces it.
            mainPlayer.GetComponent<MainPlayer>().setFutureZone(Application.loadedLevelName);
            Application.LoadLevelAsync("breakout");
        }

    }
	// Update is called once per frame
	void Update () {
	
	}


    

}
