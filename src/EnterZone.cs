using UnityEngine;

/// <summary>
/// Runs on arrival in a town: updates player state, applies or starts a news event, then saves.
/// </summary>
public class EnterZone : MonoBehaviour {

	GameObject mainPlayer;
	GameObject marketHandler;

	void Start () 
	{
		mainPlayer = GameObject.FindGameObjectWithTag ("Player"); 

		//update current zone name (maybe change where this happens so not in every script? 
		mainPlayer.GetComponent <MainPlayer> ().setCurrentZone (Application.loadedLevelName);
		 
		//show critical HUD elements (cash, health, water, food)
		mainPlayer.GetComponent<MainPlayer>().showHUD(true);

		//re-enable panning
		Camera.main.GetComponent<PanCamera>().enabled = true;

		//make sure game in play mode (timeScale == 1) 
		if(Time.timeScale == 0)
		{
			// A zero timeScale would freeze panning and timers in the town.
			Time.timeScale = 1;//player already started game, this must be a zone they have been to, play game
		}

		//Play music track if its not already the current track playing 
		if (mainPlayer.GetComponent<MainPlayer> ().musicTrackPlaying != 1) 
		{
			// Track 1 is the town track; checking first avoids restarting it on every arrival.
			mainPlayer.GetComponent<MainPlayer> ().playTrack (1);
		}


		//if the loan is still unpaid on day 15, show the loan warning
		if (!mainPlayer.GetComponent<MainPlayer> ().isLoanPaid && mainPlayer.GetComponent<MainPlayer> ().dayNumber == 15) 
		{
			GameObject HelpSystem = GameObject.Find ("HelpSystem");
			HelpSystem.GetComponent<HelpPopup15DaysLoan> ().showLoanWarning ();

		}

		// Day 1 shows the first help bubble, index 0.
		if (mainPlayer.GetComponent<MainPlayer> ().dayNumber == 1) 
		{
			GameObject HelpPopup = GameObject.Find("HelpPopup");
			HelpPopup.GetComponent<HelpManager>().showBubHelpSystem(0);
		}

		if (mainPlayer.GetComponent<MainPlayer> ().escapedAttack) 
		{
			mainPlayer.GetComponent<MainPlayer> ().escapedAttack = false;
		}

		// Set once when the day count passes MAX_DAYS and never cleared here.
		if (!mainPlayer.GetComponent<MainPlayer> ().didWeMakeItMaxDays && mainPlayer.GetComponent<MainPlayer> ().dayNumber > mainPlayer.GetComponent<MainPlayer> ().MAX_DAYS) 
		{
			mainPlayer.GetComponent<MainPlayer> ().didWeMakeItMaxDays = true;
		}

		//update market if needed
		if (!mainPlayer.GetComponent<MainPlayer> ().eventData.isAlertActive) 
		{
			resetMarketPrices(); //incase player travels without going to the market first
		}

		//update market based on alerts, always before creating a new one 
		if (mainPlayer.GetComponent<MainPlayer> ().eventData.location == mainPlayer.GetComponent<MainPlayer> ().currentZone) 
		{
			// The event applies only while daysSinceAlertActive ≤ daysAvailable; e.g. with 2 days
			// available it applies after 0, 1 or 2 trips and is ignored on the third.
			if (mainPlayer.GetComponent<MainPlayer> ().eventData.isAlertActive && mainPlayer.GetComponent<MainPlayer> ().eventData.daysSinceAlertActive <= mainPlayer.GetComponent<MainPlayer> ().eventData.daysAvailable) 
			{
				processPendingNewsEvent ();
			}
		} 
		//check to see if we can start a new news event 
		else if (isThereNewsEvent () && !mainPlayer.GetComponent<MainPlayer> ().eventData.isAlertActive && mainPlayer.GetComponent <MainPlayer> ().dayNumber >= 4) 
		{
			createNewsEvent ();
		} 

		// Saved last so the zone, flags and prices set above are all stored together.
		mainPlayer.GetComponent<MainPlayer> ().saveGame ();
	}

	/// <summary>
	/// Builds a display title from the scene name but does not use it; an unknown area leaves the
	/// title empty.
	/// </summary>
	void setTileData(int days, string area, int cash) 
	{
		string title = string.Empty;
		switch (area) 
		{
		case "EvansCity3D":
			title = "Evans City";
			break;
		case "AnthemCity3D":
			title = "Anthem City";
			break;
		case "DukesPoint3D":
			title = "Dukes Point";
			break;
		case "CoalHollow3D":
			title = "Coal Hollow";
			break;
		case "DenboCounty3D":
			title = "Denbo County";
			break;
		case "EHickory3D":
			title = "East Hickory";
			break;
		case "WHickory3D":
			title = "West Hickory";
			break;
		}
	}

	//set back to zero 
	void resetMarketPrices()
	{
		mainPlayer.GetComponent <MainPlayer> ().AMMO_PRICE_MIN = 0;
		mainPlayer.GetComponent <MainPlayer> ().FOOD_PRICE_MIN = 0;
		mainPlayer.GetComponent <MainPlayer> ().WATER_PRICE_MIN = 0;
		mainPlayer.GetComponent <MainPlayer> ().WEAPONS_PRICE_MIN = 0;
		mainPlayer.GetComponent <MainPlayer> ().VICES_PRICE_MIN = 0;
		mainPlayer.GetComponent <MainPlayer> ().MEDS_PRICE_MIN = 0;
		mainPlayer.GetComponent <MainPlayer> ().GAS_PRICE_MIN = 0;
		mainPlayer.GetComponent <MainPlayer> ().LUX_PRICE_MIN = 0;

		mainPlayer.GetComponent <MainPlayer> ().AMMO_PRICE_MAX = 0;
		mainPlayer.GetComponent <MainPlayer> ().FOOD_PRICE_MAX = 0;
		mainPlayer.GetComponent <MainPlayer> ().WATER_PRICE_MAX = 0;
		mainPlayer.GetComponent <MainPlayer> ().WEAPONS_PRICE_MAX = 0;
		mainPlayer.GetComponent <MainPlayer> ().VICES_PRICE_MAX = 0;
		mainPlayer.GetComponent <MainPlayer> ().MEDS_PRICE_MAX = 0;
		mainPlayer.GetComponent <MainPlayer> ().GAS_PRICE_MAX = 0;
		mainPlayer.GetComponent <MainPlayer> ().LUX_PRICE_MAX = 0;
	}

	//update current market and stay in zone for market interaction
	void processPendingNewsEvent()
	{
		//for history view 
		mainPlayer.GetComponent<MainPlayer> ().eventData.isAlertActive = false;

		// Only a single item is handled; an empty list or more than one item changes no prices.
		if (mainPlayer.GetComponent <MainPlayer> ().eventData.items.Count == 1) 
		{
			//these will only work if we only have one news story active at a time - which is the design (for now)
			//NOTE: may no longer be max or min, they may equal zero 
			if (mainPlayer.GetComponent<MainPlayer> ().eventData.items [0] == "ALL")
			{
				// Each pair sits 20 apart, e.g. ammo goes to 110–130 when raised and 40–60 when
				// lowered.
				mainPlayer.GetComponent <MainPlayer> ().AMMO_PRICE_MIN = mainPlayer.GetComponent <MainPlayer> ().eventData.increase == true ? 110 : 40;
				mainPlayer.GetComponent <MainPlayer> ().FOOD_PRICE_MIN = mainPlayer.GetComponent <MainPlayer> ().eventData.increase == true ? 90 : 20;
				mainPlayer.GetComponent <MainPlayer> ().WATER_PRICE_MIN = mainPlayer.GetComponent <MainPlayer> ().eventData.increase == true ? 90 : 30;
				mainPlayer.GetComponent <MainPlayer> ().WEAPONS_PRICE_MIN = mainPlayer.GetComponent <MainPlayer> ().eventData.increase == true ? 120 : 50;
				mainPlayer.GetComponent <MainPlayer> ().VICES_PRICE_MIN = mainPlayer.GetComponent <MainPlayer> ().eventData.increase == true ? 160 : 90;
				mainPlayer.GetComponent <MainPlayer> ().MEDS_PRICE_MIN = mainPlayer.GetComponent <MainPlayer> ().eventData.increase == true ? 130 : 60;
				mainPlayer.GetComponent <MainPlayer> ().GAS_PRICE_MIN = mainPlayer.GetComponent <MainPlayer> ().eventData.increase == true ? 150 : 80;
				mainPlayer.GetComponent <MainPlayer> ().LUX_PRICE_MIN = mainPlayer.GetComponent <MainPlayer> ().eventData.increase == true ? 180 : 110;
				
				mainPlayer.GetComponent <MainPlayer> ().AMMO_PRICE_MAX = mainPlayer.GetComponent <MainPlayer> ().eventData.increase == true ? 130 : 60;
				mainPlayer.GetComponent <MainPlayer> ().FOOD_PRICE_MAX = mainPlayer.GetComponent <MainPlayer> ().eventData.increase == true ? 110 : 40;
				mainPlayer.GetComponent <MainPlayer> ().WATER_PRICE_MAX = mainPlayer.GetComponent <MainPlayer> ().eventData.increase == true ? 110 : 50;
				mainPlayer.GetComponent <MainPlayer> ().WEAPONS_PRICE_MAX = mainPlayer.GetComponent <MainPlayer> ().eventData.increase == true ? 140 : 70;
				mainPlayer.GetComponent <MainPlayer> ().VICES_PRICE_MAX = mainPlayer.GetComponent <MainPlayer> ().eventData.increase == true ? 180 : 110;
				mainPlayer.GetComponent <MainPlayer> ().MEDS_PRICE_MAX = mainPlayer.GetComponent <MainPlayer> ().eventData.increase == true ? 150 : 80;
				mainPlayer.GetComponent <MainPlayer> ().GAS_PRICE_MAX = mainPlayer.GetComponent <MainPlayer> ().eventData.increase == true ? 170 : 100;
				mainPlayer.GetComponent <MainPlayer> ().LUX_PRICE_MAX = mainPlayer.GetComponent <MainPlayer> ().eventData.increase == true ? 200 : 130;
			}
			else if (mainPlayer.GetComponent<MainPlayer> ().eventData.items [0] == "water") 
			{
				//these will only work if we only have one news story active at a time - which is the design (for now)
				//NOTE: may no longer be max or min, they may equal zero 
				mainPlayer.GetComponent <MainPlayer> ().WATER_PRICE_MIN = mainPlayer.GetComponent <MainPlayer> ().eventData.increase == true ? 90 : 30;
				mainPlayer.GetComponent <MainPlayer> ().WATER_PRICE_MAX = mainPlayer.GetComponent <MainPlayer> ().eventData.increase == true ? 110 : 50;
			}
			else if(mainPlayer.GetComponent<MainPlayer> ().eventData.items [0] == "food")
			{
				//NOTE: may no longer be max or min, they may equal zero
				mainPlayer.GetComponent <MainPlayer> ().FOOD_PRICE_MIN = mainPlayer.GetComponent <MainPlayer> ().eventData.increase == true ? 90 : 20;
				mainPlayer.GetComponent <MainPlayer> ().FOOD_PRICE_MAX = mainPlayer.GetComponent <MainPlayer> ().eventData.increase == true ? 110 : 40;
			}
			else if(mainPlayer.GetComponent<MainPlayer> ().eventData.items [0] == "ammo")
			{
				//NOTE: may no longer be max or min, they may equal zero
				mainPlayer.GetComponent <MainPlayer> ().AMMO_PRICE_MIN = mainPlayer.GetComponent <MainPlayer> ().eventData.increase == true ? 110 : 40;
				mainPlayer.GetComponent <MainPlayer> ().AMMO_PRICE_MAX = mainPlayer.GetComponent <MainPlayer> ().eventData.increase == true ? 130 : 60;
			}
			else if(mainPlayer.GetComponent<MainPlayer> ().eventData.items [0] == "lux")
			{
				//NOTE: may no longer be max or min, they may equal zero
				mainPlayer.GetComponent <MainPlayer> ().LUX_PRICE_MIN = mainPlayer.GetComponent <MainPlayer> ().eventData.increase == true ? 180 : 110;
				mainPlayer.GetComponent <MainPlayer> ().LUX_PRICE_MAX = mainPlayer.GetComponent <MainPlayer> ().eventData.increase == true ? 200 : 130;
			}
			else if(mainPlayer.GetComponent<MainPlayer> ().eventData.items [0] == "vice")
			{
				//NOTE: may no longer be max or min, they may equal zero
				mainPlayer.GetComponent <MainPlayer> ().VICES_PRICE_MIN = mainPlayer.GetComponent <MainPlayer> ().eventData.increase == true ? 160 : 90;
				mainPlayer.GetComponent <MainPlayer> ().VICES_PRICE_MAX = mainPlayer.GetComponent <MainPlayer> ().eventData.increase == true ? 180 : 110;
			}
			else if(mainPlayer.GetComponent<MainPlayer> ().eventData.items [0] == "meds")
			{
				//NOTE: may no longer be max or min, they may equal zero
				mainPlayer.GetComponent <MainPlayer> ().MEDS_PRICE_MIN = mainPlayer.GetComponent <MainPlayer> ().eventData.increase == true ? 130 : 60;
				mainPlayer.GetComponent <MainPlayer> ().MEDS_PRICE_MAX = mainPlayer.GetComponent <MainPlayer> ().eventData.increase == true ? 150 : 80;
			}
			else if(mainPlayer.GetComponent<MainPlayer> ().eventData.items [0] == "weapons")
			{
				//NOTE: may no longer be max or min, they may equal zero
				mainPlayer.GetComponent <MainPlayer> ().WEAPONS_PRICE_MIN = mainPlayer.GetComponent <MainPlayer> ().eventData.increase == true ? 120 : 50;
				mainPlayer.GetComponent <MainPlayer> ().WEAPONS_PRICE_MAX = mainPlayer.GetComponent <MainPlayer> ().eventData.increase == true ? 140 : 70;
			}
			else if(mainPlayer.GetComponent<MainPlayer> ().eventData.items [0] == "gas")
			{
				//NOTE: may no longer be max or min, they may equal zero
				mainPlayer.GetComponent <MainPlayer> ().GAS_PRICE_MIN = mainPlayer.GetComponent <MainPlayer> ().eventData.increase == true ? 150 : 80;
				mainPlayer.GetComponent <MainPlayer> ().GAS_PRICE_MAX = mainPlayer.GetComponent <MainPlayer> ().eventData.increase == true ? 170 : 100;
			}
		}
		else 
		{
		}
	}

	//decide if we want to start a new event or not 
	public bool isThereNewsEvent()
	{
		// Range with ints is exclusive of the top, so this returns 0 or 1 with even odds.
		int randomNewsEvent = Random.Range(0,2);
		if (randomNewsEvent == 1) 
		{
			return true;
		}
		return false;
	}

	//create a new news event based on active locations (all of these have to do with the market)
	public void createNewsEvent()
	{
		// Clears the previous event first so fields a case does not set never keep old values.
		mainPlayer.GetComponent<MainPlayer> ().eventData.isAlertActive = false;
		mainPlayer.GetComponent<MainPlayer> ().eventData.items.Clear ();
		// -1 with isAlertActive false marks "no event".
		mainPlayer.GetComponent<MainPlayer> ().eventData.daysSinceAlertActive = -1;
		mainPlayer.GetComponent<MainPlayer> ().eventData.daysAvailable = 0;
		mainPlayer.GetComponent<MainPlayer> ().eventData.increase = false;
		mainPlayer.GetComponent<MainPlayer> ().eventData.location = string.Empty;

		// lcText and lcLocation are matched by index and both hold 12 entries; the switch below
		// must use the same index for each story.
		string[] lcText = new string[12] {
			"This just in! Tractor trailor spilled bottles of water on highway outside of Evans City! Water prices dropped!",
			"Breaking news! Zombies just took over Coal Hollow! Prices are crazy!",
			"Alert! Bandits just robbed the market in Anthem City, prices are sky high!",
			"Just received reports of bad flooding in Anthem City",
			"Terrible drought around Evans City, need help!",
			"Zombies attacking West Hickory, they need ammo!",
			"Someone set fire to the crops in East Hickory, food is needed badly there!",
			"Fresh fish anyone? Denbo County aquarium was raided!",
			"Ammo cache was found in Dukes Point, prices are low!",
			"Alert! The wealthy are willing to pay almost anything for any luxury items in Anthem City!",
			"Heads up! S-Mart has been looted in Anthem City, cheap luxories! Better hurry!",
			"Breaking news! Power outage in Coal Hollow, rock bottom prices!!"};
		
		string[] lcLocation = new string[12] {
			"Evans City",
			"Coal Hollow",
			"Anthem City",
			"Anthem City",
			"Evans City",
			"West Hickory",
			"East Hickory",
			"Denbo County",
			"Dukes Point",
			"Anthem City",
			"Anthem City",
			"Coal Hollow"};
		// The int Range excludes the top, so the index is 0 to 11 for all 12 stories.
		int randomNum = Random.Range (0, lcText.Length);
		// The news is shown before the event data is filled in, so the popup only gets the text
		// and town name.
		mainPlayer.GetComponent <OpenBreakingNews> ().openNews (lcText [randomNum], lcLocation [randomNum]);

		switch (randomNum) 
		{
		// Each case sets daysSinceAlertActive to 0 and turns the alert on; the item strings must
		// match the names processPendingNewsEvent checks exactly.
		case 0: //evans water
			// Evans water, lowered for 2 days.
			mainPlayer.GetComponent<MainPlayer> ().eventData.daysAvailable = 2;	
			mainPlayer.GetComponent<MainPlayer> ().eventData.daysSinceAlertActive = 0;
			mainPlayer.GetComponent <MainPlayer> ().eventData.items.Add("water");
			mainPlayer.GetComponent<MainPlayer> ().eventData.increase = false;
			mainPlayer.GetComponent<MainPlayer> ().eventData.location = "EvansCity3D";
			mainPlayer.GetComponent<MainPlayer> ().eventData.isAlertActive = true;
			break;
		case 1://coal hollow 
			// Coal Hollow all items, raised; with 1 day it lasts at most one trip.
			mainPlayer.GetComponent<MainPlayer> ().eventData.daysAvailable = 1;	
			mainPlayer.GetComponent<MainPlayer> ().eventData.daysSinceAlertActive = 0;
			mainPlayer.GetComponent <MainPlayer> ().eventData.items.Add("ALL");
			mainPlayer.GetComponent<MainPlayer> ().eventData.increase = true;
			mainPlayer.GetComponent<MainPlayer> ().eventData.location = "CoalHollow3D";
			mainPlayer.GetComponent<MainPlayer> ().eventData.isAlertActive = true;
			break;
		case 2://anthem all
			mainPlayer.GetComponent<MainPlayer> ().eventData.daysAvailable = 3;
			mainPlayer.GetComponent<MainPlayer> ().eventData.daysSinceAlertActive = 0;
			mainPlayer.GetComponent <MainPlayer> ().eventData.items.Add("ALL");
			mainPlayer.GetComponent<MainPlayer> ().eventData.increase = true;
			mainPlayer.GetComponent<MainPlayer> ().eventData.location = "AnthemCity3D";
			mainPlayer.GetComponent<MainPlayer> ().eventData.isAlertActive = true;
			break;
		// Anthem water, lowered.
		case 3://anthem water flood
			mainPlayer.GetComponent<MainPlayer> ().eventData.daysAvailable = 2;	
			mainPlayer.GetComponent<MainPlayer> ().eventData.daysSinceAlertActive = 0;
			mainPlayer.GetComponent <MainPlayer> ().eventData.items.Add("water");
			mainPlayer.GetComponent<MainPlayer> ().eventData.increase = false;
			mainPlayer.GetComponent<MainPlayer> ().eventData.location = "AnthemCity3D";
			mainPlayer.GetComponent<MainPlayer> ().eventData.isAlertActive = true;
			break;
		// Evans water, raised.
		case 4://evans droubt
			mainPlayer.GetComponent<MainPlayer> ().eventData.daysAvailable = 2;	
			mainPlayer.GetComponent<MainPlayer> ().eventData.daysSinceAlertActive = 0;
			mainPlayer.GetComponent <MainPlayer> ().eventData.items.Add("water");
			mainPlayer.GetComponent<MainPlayer> ().eventData.increase = true;
			mainPlayer.GetComponent<MainPlayer> ().eventData.location = "EvansCity3D";
			mainPlayer.GetComponent<MainPlayer> ().eventData.isAlertActive = true;
			break;
		case 5://west ammo
			mainPlayer.GetComponent<MainPlayer> ().eventData.daysAvailable = 3;	
			mainPlayer.GetComponent<MainPlayer> ().eventData.daysSinceAlertActive = 0;
			mainPlayer.GetComponent <MainPlayer> ().eventData.items.Add("ammo");
			mainPlayer.GetComponent<MainPlayer> ().eventData.increase = true;
			mainPlayer.GetComponent<MainPlayer> ().eventData.location = "WHickory3D";
			mainPlayer.GetComponent<MainPlayer> ().eventData.isAlertActive = true;
			break;
		case 6://east food
			mainPlayer.GetComponent<MainPlayer> ().eventData.daysAvailable = 2;	
			mainPlayer.GetComponent<MainPlayer> ().eventData.daysSinceAlertActive = 0;
			mainPlayer.GetComponent <MainPlayer> ().eventData.items.Add("food");
			mainPlayer.GetComponent<MainPlayer> ().eventData.increase = true;
			mainPlayer.GetComponent<MainPlayer> ().eventData.location = "EHickory3D";
			mainPlayer.GetComponent<MainPlayer> ().eventData.isAlertActive = true;
			break;
		case 7://denbo food
			mainPlayer.GetComponent<MainPlayer> ().eventData.daysAvailable = 3;	
			mainPlayer.GetComponent<MainPlayer> ().eventData.daysSinceAlertActive = 0;
			mainPlayer.GetComponent <MainPlayer> ().eventData.items.Add("food");
			mainPlayer.GetComponent<MainPlayer> ().eventData.increase = false;
			mainPlayer.GetComponent<MainPlayer> ().eventData.location = "DenboCounty3D";
			mainPlayer.GetComponent<MainPlayer> ().eventData.isAlertActive = true;
			break;
		case 8://dukes ammo
			mainPlayer.GetComponent<MainPlayer> ().eventData.daysAvailable = 2;	
			mainPlayer.GetComponent<MainPlayer> ().eventData.daysSinceAlertActive = 0;
			mainPlayer.GetComponent <MainPlayer> ().eventData.items.Add("ammo");
			mainPlayer.GetComponent<MainPlayer> ().eventData.increase = false;
			mainPlayer.GetComponent<MainPlayer> ().eventData.location = "DukesPoint3D";
			mainPlayer.GetComponent<MainPlayer> ().eventData.isAlertActive = true;
			break;
		case 9://anthem lux
			mainPlayer.GetComponent<MainPlayer> ().eventData.daysAvailable = 2;	
			mainPlayer.GetComponent<MainPlayer> ().eventData.daysSinceAlertActive = 0;
			mainPlayer.GetComponent <MainPlayer> ().eventData.items.Add("lux");
			mainPlayer.GetComponent<MainPlayer> ().eventData.increase = true;
			mainPlayer.GetComponent<MainPlayer> ().eventData.location = "AnthemCity3D";
			mainPlayer.GetComponent<MainPlayer> ().eventData.isAlertActive = true;
			break;
		// Anthem lux, lowered, unlike story 9 which raises it.
		case 10://anthem lux
			mainPlayer.GetComponent<MainPlayer> ().eventData.daysAvailable = 2;	
			mainPlayer.GetComponent<MainPlayer> ().eventData.daysSinceAlertActive = 0;
			mainPlayer.GetComponent <MainPlayer> ().eventData.items.Add("lux");
			mainPlayer.GetComponent<MainPlayer> ().eventData.increase = false;
			mainPlayer.GetComponent<MainPlayer> ().eventData.location = "AnthemCity3D";
			mainPlayer.GetComponent<MainPlayer> ().eventData.isAlertActive = true;
			break;
		// Coal Hollow all items, lowered, the reverse of story 1.
		case 11://coal hollow all
			mainPlayer.GetComponent<MainPlayer> ().eventData.daysAvailable = 2;	
			mainPlayer.GetComponent<MainPlayer> ().eventData.daysSinceAlertActive = 0;
			mainPlayer.GetComponent <MainPlayer> ().eventData.items.Add("ALL");
			mainPlayer.GetComponent<MainPlayer> ().eventData.increase = false;
			mainPlayer.GetComponent<MainPlayer> ().eventData.location = "CoalHollow3D";
			mainPlayer.GetComponent<MainPlayer> ().eventData.isAlertActive = true;
			break;
		}
	}

	//ask player if they want to load zone again to force processing pending alert 
	void askToContinue()
	{

	}

	// Update is called once per frame
	void Update () 
	{
	}
}
