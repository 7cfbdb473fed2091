/*
 * Drives the travel map. On start it reads the player's current zone, then after a short delay
 * places the you-are-here sprite beside that zone's button and scrolls the map to it. Clicking a
 * zone button records its scene name in futureZone and travels right away, unless it is the
 * current zone. The sign button repeats the trip for the stored choice, and the exit button
 * returns to the current zone. A trip stores the last and future zone on MainPlayer, adds one day
 * to an active alert, and loads the Travel_Loader scene.
 */
using UnityEngine;
using System.Collections;

public class Change_Zone : MonoBehaviour {

	GameObject mainPlayer;
	public GameObject locationMarker;
	GameObject currentZone; //zone user is clicking on
	string mainPlayerCurrentZone; //zone player is currently in
	//variables for the current scene
	public dfButton signButton;
	public dfTweenGroup fadeInOutTweenGroup;
	public string futureZone;

	public dfScrollPanel mapScrollPanel;
	public dfButton denboButton;
	public dfButton coalHollowButton;
	public dfButton EastHickoryButton;
	public dfButton WestHickoryButton;
	public dfButton AnthemCityButton;
	public dfButton DukesPointButton;
	public dfButton EvansCityButton;

	//sprite marker (on map)
	public dfSprite youAreHereSprite;

	void Start () 
	{
		mainPlayer = GameObject.FindGameObjectWithTag ("Player");
		mainPlayerCurrentZone = mainPlayer.GetComponent <MainPlayer> ().getCurrentZone ();
		StartCoroutine( runThis() );
	}

	IEnumerator runThis()
	{
		yield return new WaitForSeconds (0.15f);
		moveMapMarker ();
	}

	void moveMapMarker()
	{
		// Each case shifts the sprite from its button by a fixed amount on x and y for that zone.
		// An unknown zone leaves the sprite and the scroll position unchanged.
		switch (mainPlayerCurrentZone) 
		{
		case "AnthemCity3D":
			youAreHereSprite.Position = new Vector3 (AnthemCityButton.Position.x - 80.0f, AnthemCityButton.Position.y -20.0f, AnthemCityButton.Position.z); 
			mapScrollPanel.ScrollIntoView (AnthemCityButton);
			break;
		case "CoalHollow3D":
			youAreHereSprite.Position = new Vector3 (coalHollowButton.Position.x - 75.0f, coalHollowButton.Position.y -15.0f, coalHollowButton.Position.z); 
			mapScrollPanel.ScrollIntoView (coalHollowButton);
			break;
		case "DenboCounty3D":
			youAreHereSprite.Position = new Vector3 (denboButton.Position.x - 80.0f, denboButton.Position.y -25.0f, denboButton.Position.z);
			mapScrollPanel.ScrollIntoView (denboButton);
			break;
		case "DukesPoint3D":
			youAreHereSprite.Position = new Vector3 (DukesPointButton.Position.x - 90.0f, DukesPointButton.Position.y -35.0f, DukesPointButton.Position.z);
			mapScrollPanel.ScrollIntoView (DukesPointButton);
			break;
		case "EHickory3D":
			youAreHereSprite.Position = new Vector3 (EastHickoryButton.Position.x - 80.0f, EastHickoryButton.Position.y -20.0f, EastHickoryButton.Position.z);
			mapScrollPanel.ScrollIntoView (EastHickoryButton);
			break;
		case "EvansCity3D":
			youAreHereSprite.Position = new Vector3 (EvansCityButton.Position.x - 80.0f, EvansCityButton.Position.y -45.0f, EvansCityButton.Position.z);
			mapScrollPanel.ScrollIntoView (EvansCityButton);
			break;
		case "WHickory3D":
			youAreHereSprite.Position = new Vector3 (WestHickoryButton.Position.x - 85.0f, WestHickoryButton.Position.y -40.0f, WestHickoryButton.Position.z);
			mapScrollPanel.ScrollIntoView (WestHickoryButton);
			break;
		}
	}

	public void OnClick (dfControl control, dfMouseEventArgs mouseEvent) 
	{		
		//get name of button clicked on, then load associated zone 
		switch (control.name) 
		{
		case "AnthemCityButton":
			futureZone = "AnthemCity3D";
			loadZone (futureZone);
			break;
		case "CoalHollowButton":
			futureZone = "CoalHollow3D";
			loadZone (futureZone);
			break;
		case "DenboCountyButton":
			futureZone = "DenboCounty3D";
			loadZone (futureZone);
			break;
		case "DukesPointButton":
			futureZone = "DukesPoint3D";
			loadZone (futureZone);
			break;
		case "EastHickoryButton":
			futureZone = "EHickory3D";
			loadZone (futureZone);
			break;
		case "EvansCityButton":
			futureZone = "EvansCity3D";
			loadZone (futureZone);
			break;
		case "WestHickoryButton":
			futureZone = "WHickory3D";
			loadZone (futureZone);
			break;
		case "ExitButton":
		    Application.LoadLevelAsync (mainPlayerCurrentZone);
			break;
		case "SignButton":
			// The sign's background sprite name is compared with the current zone's scene name. If
			// they match, the map just closes back to the current zone.
			if (signButton.BackgroundSprite.ToString() != mainPlayerCurrentZone) 
			{
				// An empty futureZone means no destination has been picked yet, so the click does
				// nothing.
				if (futureZone != string.Empty) 
				{
						mainPlayer.GetComponent<MainPlayer> ().setLastZone (mainPlayerCurrentZone, true);
						mainPlayer.GetComponent<MainPlayer> ().setFutureZone (futureZone);
						// Each trip counts as one day for an active alert. EnterZone compares this
						// count with daysAvailable to decide whether the alert still applies.
						if (mainPlayer.GetComponent<MainPlayer> ().eventData.isAlertActive) 
						{
							mainPlayer.GetComponent<MainPlayer> ().eventData.daysSinceAlertActive += 1;
						}
					    Application.LoadLevelAsync ("Travel_Loader");
				}
			}
			else 
			{
				Application.LoadLevelAsync (mainPlayerCurrentZone);
			}
			break;
		}
	}


	//show that player is traveling from last zone to new one 
	void loadZone(string futureZone)
	{
		// Picking the zone the player is already in reloads it directly, with no travel scene and
		// no alert day added.
		if (mainPlayerCurrentZone == futureZone) 
		{
			Application.LoadLevelAsync (mainPlayerCurrentZone);
		} 
		else 
		{
			// These are the same steps as the sign-button branch: store the last and future zone,
			// add a day to the alert, then load Travel_Loader.
			mainPlayer.GetComponent<MainPlayer> ().setLastZone (mainPlayerCurrentZone, true);
			mainPlayer.GetComponent<MainPlayer> ().setFutureZone (futureZone);

			if (mainPlayer.GetComponent <MainPlayer> ().eventData.isAlertActive) 
			{
				mainPlayer.GetComponent<MainPlayer>().eventData.daysSinceAlertActive += 1;
			}
            Application.LoadLevelAsync ("Travel_Loader");
		}
	}

	// Update is called once per frame
	void Update () 
	{

	}
}
