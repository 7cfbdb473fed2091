/*
 * Runs the outpost store, which sells armor, health and survivor cards shown in a coverflow.
 * newOutpost returns every removed card to the coverflow, randomly drops about half of them, rolls
 * fresh prices into the player's save, then clears the new-zone flag and saves. While the
 * coverflow is active, Update looks up the selected card's stats each frame and writes them to the
 * labels. OnClick drives the help popup, a modal buy confirmation, the purchase itself and leaving
 * the store. Cards are never destroyed; sold or dropped cards are reparented under trashPanel.
 */
using UnityEngine;

public class Outpost_Manager2 : MonoBehaviour
{

	public GameObject mainPlayer;
	public dfLabel playerCashLabel;
	public dfCoverflow cardCoverFlow;
	public Transform cardCoverFlowTransform;

	public dfLabel cardDescription;
	public dfLabel cardGunBonus;
	public dfLabel cardHealthBonus;
	public dfLabel cardArmorBonus;
	public dfLabel cardNameLabel;
	public dfLabel cardPriceLabel;

	//Armor cards here
	public GameObject card_armor01;
	/// <summary>
	/// The card objects hold no stats; cardLookups matches on the selected control's name.
	/// </summary>
	public GameObject card_armor02;
	public GameObject card_armor03;

	//Health cards here
	public GameObject card_hp01;
	public GameObject card_hp02;
	public GameObject card_hp03;

	//Survivor cards here
	public GameObject card_survivor01;
	public GameObject card_survivor02;
	public GameObject card_survivor03;

	//Card variables
	int cardIndex;
	private string cardInfo;
	/// <summary>
	/// Filled by cardLookups for the selected card; a card sets exactly one of health, armor or
	/// guns above zero, which picks the purchase branch in OnClick.
	/// </summary>
	private int cardHealth;
	private int cardArmor;
	private int cardGuns;
	private int cardPrice;
	private string cardFullName;
	
	private string cardSprite;
	
	/// <summary>
	/// Set only by makePrices when a new outpost is rolled.
	/// </summary>
	int armor01Price;
	int armor02Price;
	int armor03Price;
	int health01Price;
	int health02Price;
	int health03Price;
	int survivor01Price;
	int survivor02Price;
	int survivor03Price;

	//Buy stuff popup
	public dfPanel buyPopup;
	public dfSprite buyPopupCardSprite;
	public dfLabel buyPopupCardPrice;
	public dfLabel buyPopupItemName;

	//alert panel
	public GameObject alertPopup;

	//trash panel
	public GameObject trashPanel;

	/// <summary>
	/// Name of the selected coverflow control; it is the key for the switch in cardLookups.
	/// </summary>
	string cardName;

	public GameObject outpostUIRoot;
	public dfPanel outpostHelpPopup;
	/// <summary>
	/// Shown and hidden together with outpostHelpPopup.
	/// </summary>
	public GameObject bubGameObject;
	public dfTweenGroup outpostHelpTweenGroup;
	


	// Use this for initialization
	void Start ()
	{


	}
	
	void OnEnable(){

	}

	void HandleSelectedIndexChanged (object sender, int value)
	{
		// Stats are refreshed as soon as the coverflow selection moves.
		cardLookups();
	}

	public void newOutpost(){
		// Removing before adding keeps a single subscription across repeated calls; removing a
		// handler that was never added does nothing.
		cardCoverFlow.SelectedIndexChanged -= new ValueChangedEventHandler<int>(HandleSelectedIndexChanged);
		cardCoverFlow.SelectedIndexChanged += new ValueChangedEventHandler<int>(HandleSelectedIndexChanged);

		// Despite the name, this moves every trashed card back into the coverflow, so each outpost
		// starts from the full set.
		disableAllCards();
		makeItems();
		makePrices();
		// The flag is cleared only after makeItems and makePrices, because both act only while it
		// is true.
		mainPlayer.GetComponent<MainPlayer>().isNewZoneOutpost = false;
		mainPlayer.GetComponent<MainPlayer>().saveGame();
	}

	void makeItems()
	{
		if (mainPlayer.GetComponent<MainPlayer>().isNewZoneOutpost == true)
		{
			foreach (Transform cardItem in cardCoverFlowTransform)
			{
				// The integer overload excludes its maximum, so this yields 0 or 1: each card has
				// an even chance to stay, e.g. about 4 or 5 of 9 cards remain.
				int isEnabled = Random.Range(0,2);
				if(isEnabled ==1){
					//keep this item in; its enabled
				}else{
					// Reparenting removes the card from the coverflow without destroying it.
					cardItem.parent = trashPanel.transform;
				}

			}
			mainPlayer.GetComponent<MainPlayer>().saveGame();
		
		}
		else  //First time loading, players first time in the game
		{
			//keep all items in, dont change anything here.
		}
	}

	void makePrices()
	{
		
		
		if (mainPlayer.GetComponent<MainPlayer>().isNewZoneOutpost == true)
		{
			// Maximums are exclusive, e.g. armor01 falls in 100 to 199.
			armor01Price = Random.Range(100,200);
			armor02Price = Random.Range(200,300);
			armor03Price = Random.Range(600,800);
			health01Price = Random.Range(100,200);
			health02Price = Random.Range(200,500);
			health03Price = Random.Range(700,800);
			survivor01Price = Random.Range(300,500);
			survivor02Price = Random.Range(600,900);
			survivor03Price = Random.Range(1000,1200);
			
			//save the prices
			mainPlayer.GetComponent<MainPlayer>().outpostSave.armor01_Price = armor01Price;
			mainPlayer.GetComponent<MainPlayer>().outpostSave.armor02_Price = armor02Price;
			mainPlayer.GetComponent<MainPlayer>().outpostSave.armor03_Price = armor03Price;
			mainPlayer.GetComponent<MainPlayer>().outpostSave.firstaid01_Price = health01Price;
			mainPlayer.GetComponent<MainPlayer>().outpostSave.firstaid02_Price = health02Price;
			mainPlayer.GetComponent<MainPlayer>().outpostSave.firstaid03_Price = health03Price;
			mainPlayer.GetComponent<MainPlayer>().outpostSave.survivor01_Price = survivor01Price;
			mainPlayer.GetComponent<MainPlayer>().outpostSave.survivor02_Price = survivor02Price;
			mainPlayer.GetComponent<MainPlayer>().outpostSave.survivor03_Price = survivor03Price;
			mainPlayer.GetComponent<MainPlayer>().saveGame();
			
		}

	}

	void disableAllCards()
	{
		foreach (Transform cardItem in trashPanel.transform)
		{
			cardItem.parent = cardCoverFlowTransform;
		}
	}

	void cardLookups(){

		// Reads the control at the current selected index of the coverflow.
		cardName = cardCoverFlow.getControlAtIndex(cardCoverFlow.selectedIndex).name;
		
		// An unmatched name leaves all card fields at their previous values.
		switch (cardName) {
		case "LeatherJacket":
			cardArmor = 25;
			cardHealth = 0;
			cardGuns = 0;
			cardFullName = "Leather Jacket";
			cardInfo = "Better than nothing! It will take awhile before they gnaw through it.";
			cardSprite = "CARD_LeatherJacket";
			// Each card maps to one rolled price field, e.g. MedicKit gives health 50 and
			// health02Price.
			cardPrice = armor01Price;
			break;
		case "ArmoredVest":
			cardArmor = 50;
			cardHealth = 0;
			cardGuns = 0;
			cardFullName = "Armored Vest";
			cardInfo = "Armored Vest... strong like bull!";
			cardSprite = "CARD_ArmoredVest";
			cardPrice = armor02Price;
			break;
		case "ArmoredJacket":
			cardArmor = 100;
			cardHealth = 0;
			cardGuns = 0;
			cardFullName = "Armored Jacket";
			cardInfo = "This is the best way to stop any attack.";
			cardSprite = "CARD_ArmoredJacket";
			cardPrice = armor03Price;
			break;
		case "FirstAidKit":
			cardArmor = 0;
			cardHealth = 25;
			cardGuns = 0;
			cardFullName = "First Aid Kit";
			cardInfo = "Use to restore 25% of your health.";
			cardSprite = "CARD_FirstAidKit";
			cardPrice = health01Price;
			break;
		case "MedicKit":
			cardArmor = 0;
			cardHealth = 50;
			cardGuns = 0;
			cardFullName = "Medic Kit";
			cardInfo = "Dirty but still works, use this to restore 50% of your health.";
			cardSprite = "CARD_MedicKit";
			cardPrice = health02Price;
			break;
		case "EMTBag":
			cardArmor = 0;
			cardHealth = 75;
			cardGuns = 0;
			cardFullName = "EMT Bag";
			cardInfo = "Bandages, gauze, syringes this bag has it all! Restores 75% of your health.";
			cardSprite = "CARD_EMTBag";
			cardPrice = health03Price;
			break;
		case "Survivor":
			cardArmor = 0;
			cardHealth = 0;
			cardGuns = 1;
			cardFullName = "Survivor";
			cardInfo = "A little shaky, but at least they are a warm body and an extra pair of hands.";
			cardSprite = "CARD_Survivor";
			cardPrice = survivor01Price;
			break;
		case "PoliceOfficer":
			cardArmor = 0;
			cardHealth = 0;
			cardGuns = 5;
			cardFullName = "Police Officer";
			cardInfo = "Appointed to uphold the law, but now just loyal hired help.";
			cardSprite = "CARD_PoliceOfficer";
			cardPrice = survivor02Price;
			break;
		// The case label matches the control name exactly as spelled.
		case "Solider":
			cardArmor = 0;
			cardHealth = 0;
			cardGuns = 10;
			cardFullName = "Solider";
			cardInfo = "The best hired help. Watch out, these guys are tough.";
			cardSprite = "CARD_Soldier";
			cardPrice = survivor03Price;
			break;
			
		}
	}

	// Update is called once per frame
	void Update ()
	{
		
		if (cardCoverFlow.gameObject.activeInHierarchy == true) {
			if (cardCoverFlow.length > 0 && cardCoverFlow.enabled == true) {
				// The lookup repeats every frame, so the labels follow the selection even without
				// the change event.
				cardLookups();


			}
			
			// With no cards left, every stat label is blanked.
			if (cardCoverFlow.length <= 0) {
				cardGunBonus.Text = string.Empty;
				cardArmorBonus.Text = string.Empty;
				cardHealthBonus.Text = string.Empty;
				cardNameLabel.Text = string.Empty;
				cardDescription.Text = string.Empty;
				cardPriceLabel.Text = string.Empty;
			} else {
				cardGunBonus.Text = "+" + cardGuns;
				cardArmorBonus.Text = "+" + cardArmor;
				// Health is a percent of max health, hence the suffix.
				cardHealthBonus.Text = "+" + cardHealth + "%";
				cardNameLabel.Text = cardFullName;
				cardDescription.Text = cardInfo;
				cardPriceLabel.Text = "$" + cardPrice;
			}

			playerCashLabel.Text = "$" + mainPlayer.GetComponent<MainPlayer>().cash;


			// The popup is refreshed every frame while it is visible, so it matches the current
			// selection.
			if (buyPopup.IsVisible == true) {

				buyPopupCardSprite.SpriteName = cardSprite;
				buyPopupCardPrice.Text = "$" + cardPrice;
				buyPopupItemName.Text = cardFullName;
				
			}
		}
	}



	public void OnClick (dfControl control, dfMouseEventArgs args)
	{
		mainPlayer.GetComponent<MainPlayer>().playTick();


		if (control.name == "OutpostHelpNextButton")
		{
			// This flag stops MenuTrigger from reopening the help on later visits.
			mainPlayer.GetComponent<MainPlayer>().hasBeenToOutpost = true;
			outpostHelpPopup.IsVisible = false;
			bubGameObject.SetActive(false);
		}
		if (control.name == "OutpostHelpButton")
		{
			outpostHelpPopup.IsVisible = true;
			bubGameObject.SetActive(true);
		}

		//Buy it
		if (control.name == "BuyButton") {
			buyPopup.IsVisible = true;
			// The confirmation is pushed as a modal; Yes, No and the failure alerts pop it.
			dfGUIManager.PushModal(buyPopup);
			
		}
		
		
		//Player agrees to purchace
		if (control.name == "YesButton") {

				//can the player afford this item
				if (cardPrice<= mainPlayer.GetComponent<MainPlayer>().cash) {

					//buy survivor
					if(cardGuns > 0){
						//player has seats for this new driver
						if(mainPlayer.GetComponent<MainPlayer>().cars.carSeatsUsed < mainPlayer.GetComponent<MainPlayer>().cars.carSeatsTotal){
							mainPlayer.GetComponent<MainPlayer>().clanGuns += cardGuns;
							mainPlayer.GetComponent<MainPlayer>().cars.driversTotal++;
							mainPlayer.GetComponent<MainPlayer>().cars.carSeatsUsed++;
							mainPlayer.GetComponent<MainPlayer>().cash -= cardPrice;
							mainPlayer.GetComponent<MainPlayer>().playBuySound();
							// The bought card goes to the trash panel, so it stays out of the
							// coverflow until the next new outpost.
							cardCoverFlow.getControlAtIndex(cardCoverFlow.selectedIndex).transform.parent = trashPanel.transform;
							mainPlayer.GetComponent<MainPlayer>().saveGame();
							dfGUIManager.PopModal();
							buyPopup.IsVisible = false;
						}
						else
						{
							//player doesnt have room for this driver.
							dfGUIManager.PopModal();
							buyPopup.IsVisible = false;
							alertPopup.GetComponent<AlertPopupManager>().displayMessage("You do not have enough seats. You need to buy another car to carry this person!","Okay",0);
						}

					}
					
					//buyHealth
					if(cardHealth > 0){

						//Is player at full health?
						if(mainPlayer.GetComponent<MainPlayer>().health == mainPlayer.GetComponent<MainPlayer>().max_health){
							dfGUIManager.PopModal();
							buyPopup.IsVisible = false;
							alertPopup.GetComponent<AlertPopupManager>().displayMessage("You are already at full health!","Okay",0);
						}else{
							//buy this item
							int restoreCash = (mainPlayer.GetComponent<MainPlayer>().max_health * cardHealth)/100;
							mainPlayer.GetComponent<MainPlayer>().health += restoreCash;
							if(mainPlayer.GetComponent<MainPlayer>().health > mainPlayer.GetComponent<MainPlayer>().max_health){
								mainPlayer.GetComponent<MainPlayer>().health = mainPlayer.GetComponent<MainPlayer>().max_health;
							}
							mainPlayer.GetComponent<MainPlayer>().cash -= cardPrice;
							mainPlayer.GetComponent<MainPlayer>().playBuySound();
							cardCoverFlow.getControlAtIndex(cardCoverFlow.selectedIndex).transform.parent = trashPanel.transform;
							mainPlayer.GetComponent<MainPlayer>().saveGame();
							dfGUIManager.PopModal();
							buyPopup.IsVisible = false;
						}
						
						
					}
					
					//buy armor
					if(cardArmor > 0){

						//is the player already at max armor
						if(mainPlayer.GetComponent<MainPlayer>().armor >= mainPlayer.GetComponent<MainPlayer>().max_armor){
							dfGUIManager.PopModal();
							buyPopup.IsVisible = false;
							alertPopup.GetComponent<AlertPopupManager>().displayMessage("You have full armor already!","Okay",0);
						}else{
							mainPlayer.GetComponent<MainPlayer>().armor += cardArmor;
							if(mainPlayer.GetComponent<MainPlayer>().armor > mainPlayer.GetComponent<MainPlayer>().max_armor){
								mainPlayer.GetComponent<MainPlayer>().armor = mainPlayer.GetComponent<MainPlayer>().max_armor;
							}
							mainPlayer.GetComponent<MainPlayer>().cash -= cardPrice;
							mainPlayer.GetComponent<MainPlayer>().playBuySound();
							cardCoverFlow.getControlAtIndex(cardCoverFlow.selectedIndex).transform.parent = trashPanel.transform;
							mainPlayer.GetComponent<MainPlayer>().saveGame();
							dfGUIManager.PopModal();
							buyPopup.IsVisible = false;
						}
						
					}
					
					
					
				}else{
					//not enough cash
					alertPopup.GetComponent<AlertPopupManager>().displayMessage("You do not have enough cash to buy that.","Okay",0);
				}
			
		}
		
		
		if (control.name == "NoButton") {
			//colapse popup
			dfGUIManager.PopModal();
			buyPopup.IsVisible = false;
			
		}
		
		
		
		if (control.name == "ExitButton") {
            mainPlayer.GetComponent<MainPlayer>().playAreaMusic();
			// Leaving restores the HUD and the camera panning that MenuTrigger switched off.
			outpostUIRoot.SetActive(false);
			mainPlayer.GetComponent<MainPlayer>().showHUD(true);
			Camera.main.GetComponent<PanCamera>().enabled = true;
		}
		
	}
}
