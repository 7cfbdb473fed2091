/*
 * Runs a car shop. newGarage must be called to hook the coverflow's selection event and, for a
 * zone whose isNewZoneGarage flag is set, to choose at random which car panels are shown and roll
 * their prices before it clears the flag. cardLookup maps the selected panel's name to fixed stats
 * and the rolled price. While the shop is active, Update calls it every frame and copies the
 * values into the labels and the buy popup. OnClick handles help, the buy confirmation, which
 * pays, adds the car to MainPlayer's cars and saves, and leaving the shop.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

public class GarageManager : MonoBehaviour {

	public GameObject mainPlayer;
	public dfLabel playerCashLabel;

	//all possible cars
	public dfCoverflow carsPanel;
	public Transform carsPanelHolder;

	//card description labels
	public dfLabel carPriceLabel;
	public dfLabel carDescriptionLabel;
	public dfLabel carNameLabel;
	public dfLabel carSeatsLabel;
	public dfLabel carTrunkSpaceLabel;

	/// <summary>
	/// Stats of the selected car, filled by cardLookup and read by Update and by the YesButton
	/// purchase.
	/// </summary>
	string carDescription;
	string carName;
	int carPrice;
	int carSeats;
	int carTrunkSpace;

	//price ranges
	int choppaKingPrice;
	/// <summary>
	/// Per-zone prices, rolled by makePrices and kept until the next new-zone garage.
	/// </summary>
	int mrWhoopiePrice;
	int nomadPrice;
	int norrisDeluxePrice;
	int norrisPrice;
	int sedanPrice;


	//buy popup stuff
	public dfPanel buyPopup;
	public dfSprite buyPopupCardSprite;
	public dfLabel buyPopupCardPrice;
	public dfLabel buyPopupItemName;

	public GameObject alertPopup;

	public GameObject trashPanel;

	public GameObject rarePanel;


	public GameObject garageUIRoot;


	public dfPanel garageHelpPopup;

	//exit bubble
	public GameObject bubGameObject;

	public dfTweenGroup garageHelpTweenGroup;

	//car only database for price
	private static Dictionary<string, int> db;

	// Use this for initialization
	void Start () {
		
	}

	void OnEnable()
	{

	}

	public void newGarage()
	{

		//attach delegates
		carsPanel.SelectedIndexChanged -= HandleSelectedIndexChanged;
		// Removing the handler before adding it keeps repeated newGarage calls from subscribing it
		// more than once.
		carsPanel.SelectedIndexChanged += HandleSelectedIndexChanged;

		//disable all cars
		disableAllCars ();

		//show random cars
		makeItems();

		//make prices
		makePrices ();

		// Cleared after makeItems and makePrices, which only act while it is true, so a later call
		// for the same zone keeps the earlier prices.
		mainPlayer.GetComponent<MainPlayer> ().isNewZoneGarage = false;

	}
	void HandleSelectedIndexChanged (object sender, int value)
	{
		cardLookup ();
	}

	// Update is called once per frame
	void Update () {

		//garage Part
		if (carsPanel.gameObject.activeInHierarchy == true) {



			// Looking up every frame keeps the labels in step with the coverflow even without the
			// change event.
			if (carsPanel.length > 0 && carsPanel.enabled == true) {

				cardLookup ();

			} 

			// An empty coverflow shows $0 and blank labels instead of stale car data.
			if (carsPanel.length <= 0) {

				carPriceLabel.Text = "$0";
				carDescriptionLabel.Text = string.Empty;
				carNameLabel.Text = string.Empty;
				carSeatsLabel.Text = string.Empty;
				carTrunkSpaceLabel.Text = string.Empty;

			} else {

				carPriceLabel.Text = "$" + carPrice;
				carDescriptionLabel.Text = carDescription;
				carNameLabel.Text = carName;
				carSeatsLabel.Text = carSeats.ToString();
				carTrunkSpaceLabel.Text = carTrunkSpace.ToString();

			}

			playerCashLabel.Text = "$" + mainPlayer.GetComponent<MainPlayer> ().cash;


			//buy popup
			if (buyPopup.IsVisible == true) {

				buyPopupCardPrice.Text = "$" + carPrice.ToString ();
				buyPopupItemName.Text = carName;

			}

		}
	}



	/// <summary>
	/// Each non-rare panel is shown on a coin flip. Among RareCar-tagged panels only
	/// NorrisDeluxePanel gets its own flip; any other rare panel stays as disableAllCars left it,
	/// hidden.
	/// </summary>
	void makeItems()
	{
		//only iterate if a new garage fill up for that zone
		if (mainPlayer.GetComponent<MainPlayer> ().isNewZoneGarage == true) {

			foreach (Transform item in carsPanelHolder)
			{
				if (item.tag == "RareCar") 
				{

					if (item.name == "NorrisDeluxePanel") {
						
						int randomBoolRareCarChecker = UnityEngine.Random.Range (0, 2);

						if (randomBoolRareCarChecker == 1) {

							item.gameObject.SetActive (true);

						} else {

							item.gameObject.SetActive (false);

						}

					}

				} else {

					int randomBoolCarChecker = UnityEngine.Random.Range (0, 2);

					if (randomBoolCarChecker == 1) {

						item.gameObject.SetActive (true);

					} else {
						item.gameObject.SetActive (false);
					}

				}




			}




		}
	}

	void makePrices()
	{
		//only set the values if a new loot is made for that diff zone
		if (mainPlayer.GetComponent<MainPlayer> ().isNewZoneGarage == true) {
			
			// Integer Random.Range excludes the top value, so, for example, the Norris Deluxe
			// costs 8200 to 9399.
			choppaKingPrice = UnityEngine.Random.Range (2200, 3400);
			mrWhoopiePrice = UnityEngine.Random.Range (3200, 5400);
			nomadPrice = UnityEngine.Random.Range (1200, 2400);
			norrisDeluxePrice = UnityEngine.Random.Range (8200, 9400);
			norrisPrice = UnityEngine.Random.Range (4200, 6400);
			sedanPrice = UnityEngine.Random.Range (3200, 5400);


		}
	}

	void disableAllCars()
	{

		foreach (Transform item in carsPanelHolder)
		{

			item.gameObject.SetActive (false);

		}

	}



	/// <summary>
	/// Uses the selected control's name to set the description, name, seats, trunk space, popup
	/// sprite and price. A name not listed leaves the previous values in place.
	/// </summary>
	void cardLookup()
	{

		string cardName = carsPanel.getControlAtIndex (carsPanel.selectedIndex).name; 


		switch (cardName) {

		case "ChoppaKingPanel":

			carDescription = "Get to the choppa!";
			carName = "Choppa King";
			carSeats = 2;
			carTrunkSpace = 10;

			buyPopupCardSprite.SpriteName = "ChoppaKing";

			carPrice = choppaKingPrice;
			break;

		case "MrWhoopiePanel":

			carDescription = "Here comes the ice cream man!";
			carName = "Mr. Whoopie";
			carSeats = 3;
			carTrunkSpace = 15;

			buyPopupCardSprite.SpriteName = "Mr.Whoopie";

			carPrice = mrWhoopiePrice;
			break;

		case "NomadPanel":

			carDescription = "Great for the guy or girl on the go!";
			carName = "The Nomad";
			carSeats = 4;
			carTrunkSpace = 20;

			buyPopupCardSprite.SpriteName = "Nomad";

			carPrice = nomadPrice;
			break;

		case "NorrisDeluxePanel":

			carDescription = "I want that one, daddy, the one with the skulls on it!";
			carName = "Norris Deluxe";
			carSeats = 3;
			carTrunkSpace = 40;

			buyPopupCardSprite.SpriteName = "NorrisDeluxe";

			carPrice = norrisDeluxePrice;
			break;

		case "NorrisPanel":

			carDescription = "The converted box van, great for your vacationing needs.";
			carName = "The Norris";
			carSeats = 2;
			carTrunkSpace = 30;

			buyPopupCardSprite.SpriteName = "Norris";

			carPrice = norrisPrice;
			break;

		case "SedanPanel":

			carDescription = "Craftsmanship at its finest. Perfect design for the weekend warrior.";
			carName = "The Sedan";
			carSeats = 4;
			carTrunkSpace = 25;

			buyPopupCardSprite.SpriteName = "Sedan";

			carPrice = sedanPrice;
			break;




		}



	}


	public void OnClick (dfControl control, dfMouseEventArgs args) 
	{


		mainPlayer.GetComponent<MainPlayer> ().playTick ();


		//help popup
		if (control.name == "GarageHelpNextButton") {

			// Marks the garage help as seen on MainPlayer.
			mainPlayer.GetComponent<MainPlayer> ().hasBeenToGarage = true;

			garageHelpPopup.IsVisible = false;

			bubGameObject.SetActive (false);

		}

		if (control.name == "GarageHelpButton") {
			
			garageHelpPopup.IsVisible = true;

			bubGameObject.SetActive (true);

		}

		if (control.name == "YesButton") {
		
			// A purchase needs the price to be at most the player's cash, then a free driver:
			// driversUsed must be below driversTotal. Buying The Nomad, for example, adds 4 seats
			// and 20 trunk space and uses one driver.
			if (carPrice <= mainPlayer.GetComponent<MainPlayer> ().cash) {

				//need room for new driver, have a max seat always available
				if (mainPlayer.GetComponent<MainPlayer> ().cars.driversUsed < mainPlayer.GetComponent<MainPlayer> ().cars.driversTotal) {
					
					mainPlayer.GetComponent<MainPlayer> ().cash -= carPrice;
					mainPlayer.GetComponent<MainPlayer> ().playBuySound ();

					mainPlayer.GetComponent<MainPlayer> ().cars.carSeatsTotal += carSeats;
					mainPlayer.GetComponent<MainPlayer> ().cars.trunkSpace += carTrunkSpace;

					mainPlayer.GetComponent<MainPlayer> ().cars.driversUsed += 1;

					mainPlayer.GetComponent<MainPlayer> ().cars.garage.Add (carName);

					// Reparenting the bought panel to trashPanel removes it from the panel it was
					// listed in.
					carsPanel.getControlAtIndex (carsPanel.selectedIndex).transform.parent = trashPanel.transform;

					mainPlayer.GetComponent<MainPlayer> ().saveGame ();

					// Closes the confirmation that BuyButton opened.
					dfGUIManager.PopModal ();

					buyPopup.IsVisible = false;

				} else {

					alertPopup.GetComponent<AlertPopupManager> ().displayMessage ("You do not have enough people to drive this car, grab another person first!", "Okay", 0);

				}

			} else {

				alertPopup.GetComponent<AlertPopupManager> ().displayMessage ("You do not have enough cash to buy that.", "Okay", 0);
			}

		}

		if (control.name == "BuyButton") {

			buyPopup.IsVisible = true;

			dfGUIManager.PushModal (buyPopup);

		}

		if (control.name == "NoButton") {

			dfGUIManager.PopModal ();

			buyPopup.IsVisible = false;

		}
			
		// Leaving hides the shop, resumes area music, shows the HUD and re-enables camera panning.
		if (control.name == "ExitButton") {

			mainPlayer.GetComponent<MainPlayer> ().playAreaMusic ();

			garageUIRoot.SetActive (false);

			mainPlayer.GetComponent<MainPlayer> ().showHUD (true);

			Camera.main.GetComponent<PanCamera> ().enabled = true;
		}



	}
}
