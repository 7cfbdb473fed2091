/*
 * Runs a trading screen where the player buys and sells eight goods against one market's stock.
 * When the screen is enabled or refreshed, it reads the zone and inventory from the MainPlayer
 * component, then rolls new prices and stock or restores them; newMarket also re-skins the item
 * panels and saves the game. Every frame it copies prices, stock and the player's holdings into
 * labels and shows or hides the sold-out sprites. A single OnClick handler routes every click by
 * control name: picking a good loads it into the shared current* fields and the description label,
 * and the buy and sell confirmations act on that selection. Each finished trade writes the market
 * stock back to the player object and saves.
 */
using UnityEngine;

public class Market_Handler : MonoBehaviour {

	/// <summary>
	/// Groups the eight clickable item panels so they appear as one block in the inspector;
	/// hideItemIcons and makeItemIcons always change all eight together.
	/// </summary>
	[System.Serializable]
	public class marketItemButtons
	{
		public dfPanel waterPanel;
		public dfPanel ammoPanel;
		public dfPanel gasPanel;
		public dfPanel gunPanel;
		public dfPanel vicePanel;
		public dfPanel luxPanel;
		public dfPanel foodPanel;
		public dfPanel medPanel;
	}

	[System.Serializable]
	public class playerSavedAmountsLabels{
		public dfLabel foodPlayerAmount;
		public dfLabel waterPlayerAmount;
		public dfLabel gasPlayerAmount;
		public dfLabel ammoPlayerAmount;
		public dfLabel luxPlayerAmount;
		public dfLabel medsPlayerAmount;
		public dfLabel vicesPlayerAmount;
		public dfLabel weaponsPlayerAmount;
	}

	[System.Serializable]
	public class BuyPopupWindow{
		public dfLabel itemName;
		public dfLabel playerCash;
		public dfLabel itemCost;
		public dfLabel itemInventoryAmount;
		public dfLabel playerInventoryAmount;
		public dfCoverflow buyAmount;
	}

	[System.Serializable]
	public class SellPopupWindow{
		public dfLabel itemName;
		public dfLabel playerCash;
		public dfLabel itemCost;
		public dfLabel itemInventoryAmount;
		public dfLabel playerInventoryAmount;
		public dfCoverflow sellAmount;
	}
	
	public marketItemButtons itemButtons;
	
	/// <summary>
	/// Acts as the key for the selected good: each trigger method writes a fixed word here, and
	/// buyTrigger and sellTrigger compare against that exact text, so the spellings in both places
	/// must match character for character.
	/// </summary>
	public dfLabel bottomItemDescription;
	/// <summary>
	/// Per-good price and stock labels for the market side, refreshed every frame with a "$" or "x"
	/// prefix.
	/// </summary>
	public dfLabel foodStockPrice, foodStockAmount,waterStockPrice,waterStockAmount,gasStockPrice,gasStockAmount,ammoStockPrice,ammoStockAmount,luxStockPrice,
					luxStockAmount,medsStockPrice,medsStockAmount,vicesStockPrice,vicesStockAmount,weaponsStockPrice,weaponsStockAmount,playerItemAmount,playerCashAmount;
	
	/// <summary>
	/// One sold-out sprite per good; showSoldOutSigns makes a sprite visible exactly when that
	/// good's market amount is 0.
	/// </summary>
	public dfSprite foodSoldOut;
	public dfSprite gasSoldOut;
	public dfSprite waterSoldOut;
	public dfSprite ammoSoldOut;
	public dfSprite luxSoldOut;
	public dfSprite medsSoldOut;
	public dfSprite vicesSoldOut;
	public dfSprite weaponsSoldOut;
	
	/// <summary>
	/// Shared player object; every method here reads or writes its MainPlayer component for
	/// inventory, cash, zone flags, saved prices and saved stock.
	/// </summary>
	public GameObject mainPlayer;
	string mainPlayerCurrentZone;
	int playerCash;
	int checkoutTotal;
	int checkoutItemAmount;
	int checkoutItemPrice;
	
	/// <summary>
	/// Current unit prices for the market. makePrices sets them, the labels display them, and each
	/// trigger method copies one into currentItemPrice.
	/// </summary>
	public int foodPrice;
	public int waterPrice;
	public int gasPrice;
	public int ammoPrice;
	public int luxPrice;
	public int medsPrice;
	public int vicesPrice;
	public int weaponsPrice;
	/// <summary>
	/// Market stock per good. A value of 0 shows the sold-out sprite, and once that good is
	/// selected the BuyButton opens an alert instead of the popup.
	/// </summary>
	public int foodAmount;
	public int waterAmount;
	public int gasAmount;
	public int ammoAmount;
	public int luxAmount;
	public int medsAmount;
	public int vicesAmount;
	public int weaponsAmount;
	/// <summary>
	/// State of the good picked most recently through a trigger method. Buy and sell read these
	/// instead of the per-good fields, and each trade updates them, so back-to-back trades see the
	/// new counts.
	/// </summary>
	int currentPlayerItemAmount;
	int currentItemPrice;
	int currentItemAmount;
	int currentItemBuyAmount;
	int currentItemSellAmount;

	public GameObject alertPopup;
	public dfPanel buyPopup;
	public dfPanel sellPopup;
	
	public playerSavedAmountsLabels PlayerSavedAmounts;
	public BuyPopupWindow buyPopupDetails;
	public SellPopupWindow sellPopupDetails;
	public dfLabel inStockLabel;
	public dfLabel playerStockLabel;
	public dfPanel cardItemPopup;
	
	public GameObject marketUIRoot;
	public dfPanel marketHelpPopup;
	public GameObject bubGameObject;
	public dfTweenGroup marketHelpTweenGroup;
	
	void Start () {	
	}
	void OnLevelWasLoaded()
	{	
	}
	
	void OnEnable()
	{	
		// Runs each time the market UI object is activated. It asks the player to recompute its
		// inventory total and reads the current zone before prices and stock are built.
		mainPlayer.GetComponent<MainPlayer>().getInventoryTotal();
		mainPlayerCurrentZone = mainPlayer.GetComponent<MainPlayer>().getCurrentZone();

		// Prices are built before stock. Both steps read the player's flags, and makePrices may
		// clear newMarketFromDetour.
		makePrices();
		makeItemAmounts();
	}
	
	//Use this if the player wants to refresh the market.
	//Just refresh the prices on the panel and the saved amounts in player inventory
	public void refreshMarket()
    {
		mainPlayer.GetComponent<MainPlayer>().getInventoryTotal();
		mainPlayerCurrentZone = mainPlayer.GetComponent<MainPlayer>().getCurrentZone();

		makePrices();
		makeItemAmounts();
	}
	
	//Use this when the player enters a new zone/new market
    public void newMarket()
    {
		hideItemIcons();
		makeItemIcons();		
		makePrices();
		makeItemAmounts();
        mainPlayer.GetComponent<MainPlayer>().isNewZone = false;
		mainPlayer.GetComponent<MainPlayer>().saveGame();
	}
	
	// Update is called once per frame
	void Update () {
		showPricesAndAmounts();
		showSoldOutSigns();
	}
	
	/// <summary>
	/// Picks every price with Unity's integer Random.RandomRange, whose upper bound is exclusive.
	/// For example, (20, 30) yields 20 to 29.
	/// </summary>
	void makePrices()
	{
		// A detour market uses fixed, lower bands and clears the flag right away. These prices are
		// not copied into the player's saved prices, unlike the other branch.
		if (mainPlayer.GetComponent<MainPlayer>().newMarketFromDetour)
						{
							foodPrice = Random.RandomRange(20, 30);
							waterPrice = Random.RandomRange(30,40);
							gasPrice = Random.RandomRange(80,90);
							ammoPrice = Random.RandomRange(20,30);
							luxPrice = Random.RandomRange(99,119);
							medsPrice = Random.RandomRange(60,70);
							vicesPrice = Random.RandomRange(99,110);
							weaponsPrice = Random.RandomRange(50,60);

            mainPlayer.GetComponent<MainPlayer>().newMarketFromDetour = false;
						}
		
		else if(mainPlayer.GetComponent<MainPlayer>().isNewZone == true || (mainPlayer.GetComponent<MainPlayer>().newMarketFromDetour == false))
						{
							// This branch runs whenever the first one does not, since its second
							// test is the opposite of the first. Each bound comes from the
							// player's per-good min and max, and a bound of 0 falls back to a
							// built-in default. Example: with FOOD_PRICE_MIN 0 and FOOD_PRICE_MAX
							// 0, food is rolled in 40 to 89; with min 55 and max 0, it is rolled
							// in 55 to 89.
							foodPrice = Random.RandomRange(mainPlayer.GetComponent<MainPlayer>().FOOD_PRICE_MIN == 0 ? 40:mainPlayer.GetComponent<MainPlayer>().FOOD_PRICE_MIN, mainPlayer.GetComponent<MainPlayer>().FOOD_PRICE_MAX == 0 ?90:mainPlayer.GetComponent<MainPlayer>().FOOD_PRICE_MAX);
							waterPrice = Random.RandomRange(mainPlayer.GetComponent<MainPlayer>().WATER_PRICE_MIN == 0 ? 50:mainPlayer.GetComponent<MainPlayer>().WATER_PRICE_MIN, mainPlayer.GetComponent<MainPlayer>().WATER_PRICE_MAX == 0 ?90:mainPlayer.GetComponent<MainPlayer>().WATER_PRICE_MAX);
							gasPrice = Random.RandomRange(mainPlayer.GetComponent<MainPlayer>().GAS_PRICE_MIN == 0 ? 100:mainPlayer.GetComponent<MainPlayer>().GAS_PRICE_MIN, mainPlayer.GetComponent<MainPlayer>().GAS_PRICE_MAX == 0 ?150:mainPlayer.GetComponent<MainPlayer>().GAS_PRICE_MAX);
							ammoPrice = Random.RandomRange(mainPlayer.GetComponent<MainPlayer>().AMMO_PRICE_MIN == 0 ? 60:mainPlayer.GetComponent<MainPlayer>().AMMO_PRICE_MIN, mainPlayer.GetComponent<MainPlayer>().AMMO_PRICE_MAX == 0 ?110:mainPlayer.GetComponent<MainPlayer>().AMMO_PRICE_MAX);
							luxPrice = Random.RandomRange(mainPlayer.GetComponent<MainPlayer>().LUX_PRICE_MIN == 0 ? 130:mainPlayer.GetComponent<MainPlayer>().LUX_PRICE_MIN, mainPlayer.GetComponent<MainPlayer>().LUX_PRICE_MAX == 0 ?180:mainPlayer.GetComponent<MainPlayer>().LUX_PRICE_MAX);
							medsPrice = Random.RandomRange(mainPlayer.GetComponent<MainPlayer>().MEDS_PRICE_MIN == 0 ? 80:mainPlayer.GetComponent<MainPlayer>().MEDS_PRICE_MIN, mainPlayer.GetComponent<MainPlayer>().MEDS_PRICE_MAX == 0 ?130:mainPlayer.GetComponent<MainPlayer>().MEDS_PRICE_MAX);
							vicesPrice = Random.RandomRange(mainPlayer.GetComponent<MainPlayer>().VICES_PRICE_MIN == 0 ? 110:mainPlayer.GetComponent<MainPlayer>().VICES_PRICE_MIN, mainPlayer.GetComponent<MainPlayer>().VICES_PRICE_MAX == 0 ?160:mainPlayer.GetComponent<MainPlayer>().VICES_PRICE_MAX);
							weaponsPrice = Random.RandomRange(mainPlayer.GetComponent<MainPlayer>().WEAPONS_PRICE_MIN == 0 ? 70:mainPlayer.GetComponent<MainPlayer>().WEAPONS_PRICE_MIN, mainPlayer.GetComponent<MainPlayer>().WEAPONS_PRICE_MAX == 0 ?120:mainPlayer.GetComponent<MainPlayer>().WEAPONS_PRICE_MAX);
								
							// Copies the rolled prices into the player object so they are kept
							// with the rest of its saved state.
							mainPlayer.GetComponent<MainPlayer>().savedFoodPrice = foodPrice; 
							mainPlayer.GetComponent<MainPlayer>().savedWaterPrice = waterPrice; 
							mainPlayer.GetComponent<MainPlayer>().savedGasPrice = gasPrice;
							mainPlayer.GetComponent<MainPlayer>().savedAmmoPrice = ammoPrice;
							mainPlayer.GetComponent<MainPlayer>().savedLuxPrice	= luxPrice;
							mainPlayer.GetComponent<MainPlayer>().savedMedsPrice = medsPrice;
							mainPlayer.GetComponent<MainPlayer>().savedVicesPrice = vicesPrice;
							mainPlayer.GetComponent<MainPlayer>().savedWeaponsPrice = weaponsPrice;
						}
	}
	
	/// <summary>
	/// Hides all eight item panels. newMarket calls this before makeItemIcons, which changes their
	/// sprites and shows them again.
	/// </summary>
	void hideItemIcons(){
		
		itemButtons.ammoPanel.IsVisible = false;
		itemButtons.foodPanel.IsVisible = false;
		itemButtons.gasPanel.IsVisible = false;
		itemButtons.gunPanel.IsVisible = false;
		itemButtons.luxPanel.IsVisible = false;
		itemButtons.medPanel.IsVisible = false;
		itemButtons.waterPanel.IsVisible = false;
		itemButtons.vicePanel.IsVisible = false;
		
	}
	
	/// <summary>
	/// Chooses one of three art sets for the whole market. All eight panels use the same variant,
	/// so the market never mixes sets.
	/// </summary>
	void makeItemIcons(){
		// The integer form of Random.Range excludes its maximum, so this gives 0, 1 or 2, and
		// exactly one branch below always runs.
		int varieties = Random.Range(0,3);
		if(varieties == 0){
		itemButtons.ammoPanel.BackgroundSprite="Ammo1";
		itemButtons.foodPanel.BackgroundSprite="Food1";
		itemButtons.gasPanel.BackgroundSprite="Gas1";
		itemButtons.gunPanel.BackgroundSprite="Guns1";
		itemButtons.luxPanel.BackgroundSprite="Luxe1";
		itemButtons.medPanel.BackgroundSprite="Meds1";
		itemButtons.waterPanel.BackgroundSprite="Water1";
		itemButtons.vicePanel.BackgroundSprite="Vices1";
		}
		
		else if(varieties == 1){
		itemButtons.ammoPanel.BackgroundSprite="Ammo2";
		itemButtons.foodPanel.BackgroundSprite="Food2";
		itemButtons.gasPanel.BackgroundSprite="Gas2";
		itemButtons.gunPanel.BackgroundSprite="Guns2";
		itemButtons.luxPanel.BackgroundSprite="Luxe2";
		itemButtons.medPanel.BackgroundSprite="Meds2";
		itemButtons.waterPanel.BackgroundSprite="Water2";
		itemButtons.vicePanel.BackgroundSprite="Vices2";
		}
		
		else if(varieties == 2){
		itemButtons.ammoPanel.BackgroundSprite="Ammo3";
		itemButtons.foodPanel.BackgroundSprite="Food3";
		itemButtons.gasPanel.BackgroundSprite="Gas3";
		itemButtons.gunPanel.BackgroundSprite="Guns3";
		itemButtons.luxPanel.BackgroundSprite="Luxe3";
		itemButtons.medPanel.BackgroundSprite="Meds3";
		itemButtons.waterPanel.BackgroundSprite="Water3";
		itemButtons.vicePanel.BackgroundSprite="Vices3";
		}
		
		//Reveal them all again
		itemButtons.ammoPanel.IsVisible = true;
		itemButtons.foodPanel.IsVisible = true;
		itemButtons.gasPanel.IsVisible = true;
		itemButtons.gunPanel.IsVisible = true;
		itemButtons.luxPanel.IsVisible = true;
		itemButtons.medPanel.IsVisible = true;
		itemButtons.waterPanel.IsVisible = true;
		itemButtons.vicePanel.IsVisible = true;
		
	}

	/// <summary>
	/// Pushes the eight market stock counts into the player's saved fields. Callers follow it with
	/// saveGame, as the trades and makeItemAmounts do, so stock persists across scene loads.
	/// </summary>
	public void saveItemAmounts()
	{
		mainPlayer.GetComponent<MainPlayer>().savedFoodAmount = foodAmount;
		mainPlayer.GetComponent<MainPlayer>().savedWaterAmount = waterAmount;
		mainPlayer.GetComponent<MainPlayer>().savedGasAmount = gasAmount;
		mainPlayer.GetComponent<MainPlayer>().savedAmmoAmount = ammoAmount;
		mainPlayer.GetComponent<MainPlayer>().savedLuxAmount = luxAmount;
		mainPlayer.GetComponent<MainPlayer>().savedMedsAmount = medsAmount;
		mainPlayer.GetComponent<MainPlayer>().savedVicesAmount = vicesAmount;
		mainPlayer.GetComponent<MainPlayer>().savedWeaponsAmount = weaponsAmount;
	}
	
	/// <summary>
	/// Builds market stock. A new zone gets random counts, and any other entry reloads what was
	/// last saved, so stock changed by trades survives leaving and re-entering the same market.
	/// </summary>
	void makeItemAmounts(){

		if (mainPlayer.GetComponent<MainPlayer>().isNewZone == true)
				{
					// The exclusive upper bound gives 0 to 29 units for food, water and gas, and 0
					// to 19 for the rest. A roll of 0 means that good starts sold out.
					foodAmount = Random.RandomRange(0,30);
					waterAmount = Random.RandomRange(0,30);
					gasAmount = Random.RandomRange(0,30);
					ammoAmount = Random.RandomRange(0,20);
					luxAmount = Random.RandomRange(0,20);
					medsAmount = Random.RandomRange(0,20);
					vicesAmount = Random.RandomRange(0,20);
					weaponsAmount = Random.RandomRange(0,20);
					
					// Saves the freshly rolled stock immediately, so a later OnEnable or refresh
					// in the same zone reloads these counts instead of rolling again.
					saveItemAmounts();
				}
		else
				{
					// Restores the counts last written by saveItemAmounts, either from the roll on
					// entry or from the most recent trade.
					foodAmount = mainPlayer.GetComponent<MainPlayer>().savedFoodAmount;
					waterAmount = mainPlayer.GetComponent<MainPlayer>().savedWaterAmount;
					gasAmount = mainPlayer.GetComponent<MainPlayer>().savedGasAmount;
					ammoAmount = mainPlayer.GetComponent<MainPlayer>().savedAmmoAmount;
					luxAmount = mainPlayer.GetComponent<MainPlayer>().savedLuxAmount;
					medsAmount = mainPlayer.GetComponent<MainPlayer>().savedMedsAmount;
					vicesAmount = mainPlayer.GetComponent<MainPlayer>().savedVicesAmount;
					weaponsAmount = mainPlayer.GetComponent<MainPlayer>().savedWeaponsAmount;
				}
	}
	
	/// <summary>
	/// Writes each market price as "$" plus the number and each stock count as "x" plus the number;
	/// for example, a food price of 45 shows "$45".
	/// </summary>
	void showPricesAndAmounts(){
	foodStockPrice.Text = "$" + foodPrice.ToString();
	foodStockAmount.Text = "x" + foodAmount.ToString();
	waterStockPrice.Text = "$" + waterPrice.ToString();
	waterStockAmount.Text = "x" + waterAmount.ToString();
	gasStockPrice.Text = "$" + gasPrice.ToString();
	gasStockAmount.Text = "x" + gasAmount.ToString();
	ammoStockPrice.Text = "$" + ammoPrice.ToString();
	ammoStockAmount.Text = "x" + ammoAmount.ToString();
	luxStockPrice.Text = "$" + luxPrice.ToString();
	luxStockAmount.Text = "x" + luxAmount.ToString();
	medsStockPrice.Text = "$" + medsPrice.ToString();
	medsStockAmount.Text = "x" + medsAmount.ToString();
	vicesStockPrice.Text = "$" + vicesPrice.ToString();
	vicesStockAmount.Text = "x" + vicesAmount.ToString();
	weaponsStockPrice.Text = "$" + weaponsPrice.ToString();
	weaponsStockAmount.Text = "x" + weaponsAmount.ToString();

	// The player's side is read straight from the MainPlayer inventory, not from the current*
	// fields, so it also reflects changes made outside this screen.
	PlayerSavedAmounts.ammoPlayerAmount.Text = "x" + mainPlayer.GetComponent<MainPlayer>().invAmmo.ToString();
	PlayerSavedAmounts.foodPlayerAmount.Text = "x" + mainPlayer.GetComponent<MainPlayer>().invFood.ToString(); 
	PlayerSavedAmounts.gasPlayerAmount.Text = "x" + mainPlayer.GetComponent<MainPlayer>().invGas.ToString();
	PlayerSavedAmounts.luxPlayerAmount.Text = "x" + mainPlayer.GetComponent<MainPlayer>().invLux.ToString();
	PlayerSavedAmounts.medsPlayerAmount.Text = "x" + mainPlayer.GetComponent<MainPlayer>().invMeds.ToString();
	PlayerSavedAmounts.vicesPlayerAmount.Text = "x" + mainPlayer.GetComponent<MainPlayer>().invVices.ToString();
	PlayerSavedAmounts.waterPlayerAmount.Text = "x" + mainPlayer.GetComponent<MainPlayer>().invWater.ToString();
	PlayerSavedAmounts.weaponsPlayerAmount.Text = "x" + mainPlayer.GetComponent<MainPlayer>().invWeapons.ToString();
	}
	
	/// <summary>
	/// Shows a good's sold-out sprite only when its stock is exactly 0.
	/// </summary>
	void showSoldOutSigns()
	{
		if(foodAmount == 0){foodSoldOut.IsVisible = true;}else{foodSoldOut.IsVisible = false;}
		if(waterAmount == 0){waterSoldOut.IsVisible = true;}else{waterSoldOut.IsVisible = false;}
		if(gasAmount == 0){gasSoldOut.IsVisible = true;}else{gasSoldOut.IsVisible = false;}
		if(ammoAmount == 0){ammoSoldOut.IsVisible = true;}else{ammoSoldOut.IsVisible = false;}
		if(luxAmount == 0){luxSoldOut.IsVisible = true;}else{luxSoldOut.IsVisible = false;}
		if(medsAmount == 0){medsSoldOut.IsVisible = true;}else{medsSoldOut.IsVisible = false;}
		if(vicesAmount == 0){vicesSoldOut.IsVisible = true;}else{vicesSoldOut.IsVisible = false;}
		if(weaponsAmount == 0){weaponsSoldOut.IsVisible = true;}else{weaponsSoldOut.IsVisible = false;} 
	}
	
	/// <summary>
	/// Single click handler for every control on the screen, dispatched by the control's GameObject
	/// name. Because the tests are separate ifs and not else-ifs, every matching branch runs for
	/// one click, and a name that matches nothing only plays the tick sound.
	/// </summary>
	public void OnClick(dfControl control, dfMouseEventArgs args)
	{
		// Plays the click sound before any branch, including for controls that do nothing else.
		mainPlayer.GetComponent<MainPlayer>().playTick();
		
		// Closing the help marks the market as visited on the player and hides both the help popup
		// and its companion object.
		if(control.name == "MarketHelpNextButton"){
				mainPlayer.GetComponent<MainPlayer>().hasBeenToMarket = true;
				bubGameObject.SetActive(false);
				marketHelpPopup.IsVisible = false;
			}
			
		// Reopens the same help popup and companion object that MarketHelpNextButton hides.
		if(control.name == "MarketHelpButton"){
			bubGameObject.SetActive(true);
			marketHelpPopup.IsVisible = true;
		}
		
		// Fills the item card with this panel's current sprite, the market stock, the player's
		// stock, the price and a short name, then pushes it as a modal. Each of the eight panel
		// branches follows the same pattern with its own good's fields.
		if(control.name == "WaterPanel"){
			cardItemPopup.gameObject.GetComponent<ItemCardPopupManager>().cardItemIcon.SpriteName = control.GetComponent<dfPanel>().BackgroundSprite;
			cardItemPopup.gameObject.GetComponent<ItemCardPopupManager>().marketInventoryAmount = waterAmount;
			cardItemPopup.gameObject.GetComponent<ItemCardPopupManager>().playerTrunkAmount = mainPlayer.GetComponent<MainPlayer>().invWater;
        	cardItemPopup.gameObject.GetComponent<ItemCardPopupManager>().itemPrice = waterPrice;
			cardItemPopup.gameObject.GetComponent<ItemCardPopupManager>().itemName = "water";
			// The card is pushed as a modal before it is made visible, so it blocks input to the
			// controls behind it.
			dfGUIManager.PushModal(cardItemPopup);
			cardItemPopup.IsVisible = true;
		}
		
		if(control.name == "GasPanel"){
			cardItemPopup.gameObject.GetComponent<ItemCardPopupManager>().cardItemIcon.SpriteName = control.GetComponent<dfPanel>().BackgroundSprite;
			cardItemPopup.gameObject.GetComponent<ItemCardPopupManager>().marketInventoryAmount = gasAmount;
			cardItemPopup.gameObject.GetComponent<ItemCardPopupManager>().playerTrunkAmount = mainPlayer.GetComponent<MainPlayer>().invGas;
			cardItemPopup.gameObject.GetComponent<ItemCardPopupManager>().itemPrice = gasPrice;
			cardItemPopup.gameObject.GetComponent<ItemCardPopupManager>().itemName = "gas";
			dfGUIManager.PushModal(cardItemPopup);
			cardItemPopup.IsVisible = true;
		}
		
		if(control.name == "AmmoPanel"){
			cardItemPopup.gameObject.GetComponent<ItemCardPopupManager>().cardItemIcon.SpriteName = control.GetComponent<dfPanel>().BackgroundSprite;
			cardItemPopup.gameObject.GetComponent<ItemCardPopupManager>().marketInventoryAmount = ammoAmount;
			cardItemPopup.gameObject.GetComponent<ItemCardPopupManager>().playerTrunkAmount = mainPlayer.GetComponent<MainPlayer>().invAmmo;
			cardItemPopup.gameObject.GetComponent<ItemCardPopupManager>().itemPrice = ammoPrice;
			cardItemPopup.gameObject.GetComponent<ItemCardPopupManager>().itemName = "ammo";
			dfGUIManager.PushModal(cardItemPopup);
			cardItemPopup.IsVisible = true;
		}
		
		if(control.name == "LuxPanel"){
			cardItemPopup.gameObject.GetComponent<ItemCardPopupManager>().cardItemIcon.SpriteName = control.GetComponent<dfPanel>().BackgroundSprite;
			cardItemPopup.gameObject.GetComponent<ItemCardPopupManager>().marketInventoryAmount = luxAmount;
			cardItemPopup.gameObject.GetComponent<ItemCardPopupManager>().playerTrunkAmount = mainPlayer.GetComponent<MainPlayer>().invLux;
			cardItemPopup.gameObject.GetComponent<ItemCardPopupManager>().itemPrice = luxPrice;
			cardItemPopup.gameObject.GetComponent<ItemCardPopupManager>().itemName = "lux";
			dfGUIManager.PushModal(cardItemPopup);
			cardItemPopup.IsVisible = true;
		}
		
		if(control.name == "FoodPanel"){
			cardItemPopup.gameObject.GetComponent<ItemCardPopupManager>().cardItemIcon.SpriteName = control.GetComponent<dfPanel>().BackgroundSprite;
			cardItemPopup.gameObject.GetComponent<ItemCardPopupManager>().marketInventoryAmount = foodAmount;
			cardItemPopup.gameObject.GetComponent<ItemCardPopupManager>().playerTrunkAmount = mainPlayer.GetComponent<MainPlayer>().invFood;
			cardItemPopup.gameObject.GetComponent<ItemCardPopupManager>().itemPrice = foodPrice;
			cardItemPopup.gameObject.GetComponent<ItemCardPopupManager>().itemName = "food";
			dfGUIManager.PushModal(cardItemPopup);
			cardItemPopup.IsVisible = true;
		}
		
		if(control.name == "GunPanel"){
			cardItemPopup.gameObject.GetComponent<ItemCardPopupManager>().cardItemIcon.SpriteName = control.GetComponent<dfPanel>().BackgroundSprite;
			cardItemPopup.gameObject.GetComponent<ItemCardPopupManager>().marketInventoryAmount = weaponsAmount;
			cardItemPopup.gameObject.GetComponent<ItemCardPopupManager>().playerTrunkAmount = mainPlayer.GetComponent<MainPlayer>().invWeapons;
			cardItemPopup.gameObject.GetComponent<ItemCardPopupManager>().itemPrice = weaponsPrice;
			cardItemPopup.gameObject.GetComponent<ItemCardPopupManager>().itemName = "gun";
			dfGUIManager.PushModal(cardItemPopup);
			cardItemPopup.IsVisible = true;
		}

		if(control.name == "VicePanel"){
			cardItemPopup.gameObject.GetComponent<ItemCardPopupManager>().cardItemIcon.SpriteName = control.GetComponent<dfPanel>().BackgroundSprite;
			cardItemPopup.gameObject.GetComponent<ItemCardPopupManager>().marketInventoryAmount = vicesAmount;
			cardItemPopup.gameObject.GetComponent<ItemCardPopupManager>().playerTrunkAmount = mainPlayer.GetComponent<MainPlayer>().invVices;
			cardItemPopup.gameObject.GetComponent<ItemCardPopupManager>().itemPrice = vicesPrice;
			cardItemPopup.gameObject.GetComponent<ItemCardPopupManager>().itemName = "vice";
			dfGUIManager.PushModal(cardItemPopup);
			cardItemPopup.IsVisible = true;
		}
		
		if(control.name == "MedPanel"){
			cardItemPopup.gameObject.GetComponent<ItemCardPopupManager>().cardItemIcon.SpriteName = control.GetComponent<dfPanel>().BackgroundSprite;
			cardItemPopup.gameObject.GetComponent<ItemCardPopupManager>().marketInventoryAmount = medsAmount;
			cardItemPopup.gameObject.GetComponent<ItemCardPopupManager>().playerTrunkAmount = mainPlayer.GetComponent<MainPlayer>().invMeds;
			cardItemPopup.gameObject.GetComponent<ItemCardPopupManager>().itemPrice = medsPrice;
			cardItemPopup.gameObject.GetComponent<ItemCardPopupManager>().itemName = "med";
			dfGUIManager.PushModal(cardItemPopup);
			cardItemPopup.IsVisible = true;
		}
		
		// Opens the buy popup only if the selected good has stock. Before any good has been
		// selected, currentItemAmount is still 0, so the sold-out alert is shown.
		if(control.name == "BuyButton"){
			
			if(currentItemAmount == 0){
				alertPopup.GetComponent<AlertPopupManager>().displayMessage("The market is sold out of that.", "Okay", (int)AlertPopupManager.SizeOfAlert.StdResourceItem);
			}
			else{
				buyPopup.IsVisible = true;
				dfGUIManager.PushModal(buyPopup);
			}
		
		}
		
		// Opens the sell popup only if the player holds some of the selected good, judged by the
		// value cached when the good was selected or after the last trade.
		if(control.name == "SellButton"){
		
			if(currentPlayerItemAmount == 0){
				alertPopup.GetComponent<AlertPopupManager>().displayMessage("You do not have enough of that to sell!", "Okay", (int)AlertPopupManager.SizeOfAlert.StdResourceItem);
			}
			else{
				sellPopup.IsVisible = true;
				dfGUIManager.PushModal(sellPopup);
			}	
		}
		
		// Cancelling hides whichever trade popup is showing and pops one modal, matching the
		// single PushModal made when the popup was opened.
		if(control.name=="NoButton"){
				if(sellPopup.IsVisible){
					sellPopup.IsVisible = false;
				}
				
				if(buyPopup.IsVisible){
					buyPopup.IsVisible = false;
				}		
				dfGUIManager.PopModal();
		}
		
		// The confirm buttons run the trade but leave the popup open. Only NoButton hides the
		// popup and pops the modal.
		if(control.name=="YesBuyButton"){
			buyTrigger();
		}
		
		if(control.name=="YesSellButton"){
			sellTrigger();
		}

		// Each good has three sprite controls, one per art variant, and any of them selects the
		// good.
		if(control.name=="FoodSprite01" || control.name=="FoodSprite02" || control.name=="FoodSprite03"){
			foodTrigger();
		}
			
		if(control.name=="AmmoSprite01" || control.name=="AmmoSprite02" || control.name=="AmmoSprite03"){
			ammoTrigger();
		}
			
		if(control.name=="WaterSprite01" || control.name=="WaterSprite02" || control.name=="WaterSprite03"){
			waterTrigger();
		}
			
		if(control.name=="GasSprite01" || control.name=="GasSprite02" || control.name=="GasSprite03"){
			gasTrigger();
		}
			
		if(control.name=="LuxSprite01" || control.name=="LuxSprite02" || control.name=="LuxSprite03"){
			luxTrigger();
		}
			
		if(control.name=="MedSprite01" || control.name=="MedSprite02" || control.name=="MedSprite03"){
			medsTrigger();
		}
			
		if(control.name=="ViceSprite01" || control.name=="ViceSprite02" || control.name=="ViceSprite03"){
			vicesTrigger();
		}
									
		if(control.name=="GunSprite01" || control.name=="GunSprite02" || control.name=="GunSprite03"){
			weaponsTrigger();
		}
		
		// These two branches only write a log line.
		if(control.name=="BuyTextbox"){
			Debug.Log("You hit the buy text box, we should slide up");
		}

		if(control.name=="SellTextbox"){
			Debug.Log("You hit the sell text box, we should slide up");
		}
		
		// Leaving from the detour scene clears the detour flag, so the next market rolls zone
		// prices, and starts an asynchronous load of the travel scene. In any other scene, the
		// market UI is simply hidden and the HUD and camera panning are restored.
		if(control.name=="ExitButton"){
			mainPlayer.GetComponent<MainPlayer>().playAreaMusic();
			// Application.loadedLevelName is the name of the scene currently loaded.
			if(Application.loadedLevelName == "RandomScene")
			{
                mainPlayer.GetComponent<MainPlayer>().newMarketFromDetour = false;
				Application.LoadLevelAsync("Travel_Loader");
				marketUIRoot.SetActive(false);
			}
			else
			{
				marketUIRoot.SetActive(false);
				mainPlayer.GetComponent<MainPlayer>().showHUD(true);
				Camera.main.GetComponent<PanCamera>().enabled = true;
			}
		}
	}
	
	/// <summary>
	/// Sells currentItemSellAmount units of the selected good at its current unit price. Stock
	/// moves from the player to the market, cash rises by amount times price, and then the stock
	/// and game are saved.
	/// </summary>
	void sellTrigger(){
		int amountToSell = currentItemSellAmount;
		int maxSell = currentPlayerItemAmount;
		int priceOfSingleItem = 0;
		int sellAmount = 0;
		
		// The only guard is against selling more than the player holds; the amount is not checked
		// against zero or a negative value. If the description text matches no branch, inventory
		// stays unchanged and the price stays 0, so cash gains nothing, but the save still runs.
		if(amountToSell <= maxSell){
			if(bottomItemDescription.Text == "Water")
			{
				mainPlayer.GetComponent<MainPlayer>().invWater = mainPlayer.GetComponent<MainPlayer>().invWater - amountToSell;
				priceOfSingleItem = waterPrice;
				currentPlayerItemAmount = mainPlayer.GetComponent<MainPlayer>().invWater;
				// Sold units go back into the market's stock, so the market can later sell them
				// again.
				waterAmount = waterAmount + amountToSell;
				currentItemAmount = currentItemAmount + amountToSell;
			}
			
			else if(bottomItemDescription.Text == "Food")
			{
				mainPlayer.GetComponent<MainPlayer>().invFood = mainPlayer.GetComponent<MainPlayer>().invFood - amountToSell;
				priceOfSingleItem = foodPrice;
				currentPlayerItemAmount = mainPlayer.GetComponent<MainPlayer>().invFood;
				foodAmount = foodAmount + amountToSell;
				currentItemAmount = currentItemAmount + amountToSell;
			}
			
			else if(bottomItemDescription.Text == "Gas")
			{
				mainPlayer.GetComponent<MainPlayer>().invGas = mainPlayer.GetComponent<MainPlayer>().invGas - amountToSell;
				priceOfSingleItem = gasPrice;
				currentPlayerItemAmount = mainPlayer.GetComponent<MainPlayer>().invGas;
				gasAmount = gasAmount + amountToSell;
				currentItemAmount = currentItemAmount + amountToSell;
			}
			
			else if(bottomItemDescription.Text == "Ammo")
			{
				mainPlayer.GetComponent<MainPlayer>().invAmmo = mainPlayer.GetComponent<MainPlayer>().invAmmo - amountToSell;
				priceOfSingleItem = ammoPrice;
				currentPlayerItemAmount = mainPlayer.GetComponent<MainPlayer>().invAmmo;
				ammoAmount = ammoAmount + amountToSell;
				currentItemAmount = currentItemAmount + amountToSell;
			}
			
			else if(bottomItemDescription.Text == "Luxories")
			{
				mainPlayer.GetComponent<MainPlayer>().invLux = mainPlayer.GetComponent<MainPlayer>().invLux - amountToSell;
				priceOfSingleItem = luxPrice;
				currentPlayerItemAmount = mainPlayer.GetComponent<MainPlayer>().invLux;
				luxAmount = luxAmount + amountToSell;
				currentItemAmount = currentItemAmount + amountToSell;
			}
			
			else if(bottomItemDescription.Text == "Vices")
			{
				mainPlayer.GetComponent<MainPlayer>().invVices = mainPlayer.GetComponent<MainPlayer>().invVices - amountToSell;
				priceOfSingleItem = vicesPrice;
				currentPlayerItemAmount = mainPlayer.GetComponent<MainPlayer>().invVices;
				vicesAmount = vicesAmount + amountToSell;
				currentItemAmount = currentItemAmount + amountToSell;
			}
			
			else if(bottomItemDescription.Text == "Weapons")
			{
				mainPlayer.GetComponent<MainPlayer>().invWeapons = mainPlayer.GetComponent<MainPlayer>().invWeapons - amountToSell;
				priceOfSingleItem = weaponsPrice;
				currentPlayerItemAmount = mainPlayer.GetComponent<MainPlayer>().invWeapons;
				weaponsAmount = weaponsAmount + amountToSell;
				currentItemAmount = currentItemAmount + amountToSell;
			}
			
			else if(bottomItemDescription.Text == "Medicine")
			{
				mainPlayer.GetComponent<MainPlayer>().invMeds = mainPlayer.GetComponent<MainPlayer>().invMeds - amountToSell;
				priceOfSingleItem = medsPrice;
				currentPlayerItemAmount = mainPlayer.GetComponent<MainPlayer>().invMeds;
				medsAmount = medsAmount + amountToSell;
				currentItemAmount = currentItemAmount + amountToSell;
			}
			
			// Example: selling 4 water at a price of 35 adds 140 to cash, lowers invWater by 4 and
			// raises waterAmount by 4.
			sellAmount = amountToSell * priceOfSingleItem;			
			mainPlayer.GetComponent<MainPlayer>().cash += sellAmount;
			// Market stock is saved first, then the whole game, so both the player's inventory and
			// the market counts persist.
			saveItemAmounts();
			mainPlayer.GetComponent<MainPlayer>().saveGame();
		}
		else{
			alertPopup.GetComponent<AlertPopupManager>().displayMessage("You do not have enough of that item to sell.", "Okay", (int)AlertPopupManager.SizeOfAlert.StdResourceItem);
		}
	}
	
	/// <summary>
	/// Buys currentItemBuyAmount units of the selected good. Two checks run in order: the market
	/// must have enough stock, and then the player must have enough cash. Each failure shows its
	/// own alert, and nothing changes.
	/// </summary>
	void buyTrigger(){
		
		int amountToBuy = currentItemBuyAmount;
		
		if(amountToBuy <= currentItemAmount){
		
			// This local total hides the class field of the same name; the field itself is not
			// changed here.
			int checkoutTotal = amountToBuy * currentItemPrice;	
			
			// Example: buying 3 at a price of 50 with 200 cash gives a total of 150, which passes.
			// Afterwards the player has 3 more, the market has 3 fewer, and cash is 50.
			if(checkoutTotal <= mainPlayer.GetComponent<MainPlayer>().cash){
				
				if(bottomItemDescription.Text == "Water")
				{
					mainPlayer.GetComponent<MainPlayer>().invWater = mainPlayer.GetComponent<MainPlayer>().invWater + amountToBuy;
					waterAmount = waterAmount - amountToBuy;
                    currentPlayerItemAmount = mainPlayer.GetComponent<MainPlayer>().invWater;
					currentItemAmount = waterAmount;
					// Records the unit price just paid for this good on the player, replacing any
					// earlier value.
					mainPlayer.GetComponent<MainPlayer>().invBoughtFor.waterAmount = currentItemPrice;
				}
				
				else if(bottomItemDescription.Text == "Food")
				{
					mainPlayer.GetComponent<MainPlayer>().invFood = mainPlayer.GetComponent<MainPlayer>().invFood + amountToBuy;
					foodAmount = foodAmount - amountToBuy;
					currentPlayerItemAmount = mainPlayer.GetComponent<MainPlayer>().invFood;
					currentItemAmount = foodAmount;
					mainPlayer.GetComponent<MainPlayer>().invBoughtFor.foodAmount = currentItemPrice;
				}
				
				else if(bottomItemDescription.Text == "Gas")
				{
					mainPlayer.GetComponent<MainPlayer>().invGas = mainPlayer.GetComponent<MainPlayer>().invGas + amountToBuy;
					gasAmount = gasAmount - amountToBuy;
					currentPlayerItemAmount = mainPlayer.GetComponent<MainPlayer>().invGas;
					currentItemAmount = gasAmount;
					mainPlayer.GetComponent<MainPlayer>().invBoughtFor.gasAmount = currentItemPrice;
				}
				
				else if(bottomItemDescription.Text == "Ammo")
				{
					mainPlayer.GetComponent<MainPlayer>().invAmmo = mainPlayer.GetComponent<MainPlayer>().invAmmo + amountToBuy;
					ammoAmount = ammoAmount - amountToBuy;
					currentPlayerItemAmount = mainPlayer.GetComponent<MainPlayer>().invAmmo;
					currentItemAmount = ammoAmount;
					mainPlayer.GetComponent<MainPlayer>().invBoughtFor.ammoAmount = currentItemPrice;
				}
				
				else if(bottomItemDescription.Text == "Luxories")
				{
					mainPlayer.GetComponent<MainPlayer>().invLux = mainPlayer.GetComponent<MainPlayer>().invLux + amountToBuy;
					luxAmount = luxAmount - amountToBuy;
					currentPlayerItemAmount = mainPlayer.GetComponent<MainPlayer>().invLux;
					currentItemAmount = luxAmount;
					mainPlayer.GetComponent<MainPlayer>().invBoughtFor.luxAmount = currentItemPrice;
				}
				
				else if(bottomItemDescription.Text == "Vices")
				{
					mainPlayer.GetComponent<MainPlayer>().invVices = mainPlayer.GetComponent<MainPlayer>().invVices + amountToBuy;
					vicesAmount = vicesAmount - amountToBuy;
					currentPlayerItemAmount = mainPlayer.GetComponent<MainPlayer>().invVices;
					currentItemAmount = vicesAmount;
					mainPlayer.GetComponent<MainPlayer>().invBoughtFor.vicesAmount = currentItemPrice;
				}
				
				else if(bottomItemDescription.Text == "Weapons")
				{
					mainPlayer.GetComponent<MainPlayer>().invWeapons = mainPlayer.GetComponent<MainPlayer>().invWeapons + amountToBuy;
					weaponsAmount = weaponsAmount - amountToBuy;
					currentPlayerItemAmount = mainPlayer.GetComponent<MainPlayer>().invWeapons;
					currentItemAmount = weaponsAmount;
					mainPlayer.GetComponent<MainPlayer>().invBoughtFor.gunsAmount = currentItemPrice;
				}
				
				else if(bottomItemDescription.Text == "Medicine")
				{
					mainPlayer.GetComponent<MainPlayer>().invMeds = mainPlayer.GetComponent<MainPlayer>().invMeds + amountToBuy;
					medsAmount = medsAmount - amountToBuy;
					currentPlayerItemAmount = mainPlayer.GetComponent<MainPlayer>().invMeds;
					currentItemAmount = medsAmount;
					mainPlayer.GetComponent<MainPlayer>().invBoughtFor.medsAmount = currentItemPrice;
				}
				
				// Cash is deducted once after the matching branch. If no branch matched the
				// description, cash is still deducted even though no goods change hands.
				mainPlayer.GetComponent<MainPlayer>().cash = mainPlayer.GetComponent<MainPlayer>().cash - checkoutTotal;
				saveItemAmounts();
				mainPlayer.GetComponent<MainPlayer>().saveGame();
	    }
	    else{
				alertPopup.GetComponent<AlertPopupManager>().displayMessage("Not enough money!", "Okay", (int)AlertPopupManager.SizeOfAlert.StdResourceItem);
		    }
		}
		else{
			alertPopup.GetComponent<AlertPopupManager>().displayMessage("The market does not have enough of that!", "Okay", (int)AlertPopupManager.SizeOfAlert.StdResourceItem);
		}
	}
	
	/// <summary>
	/// Selects food as the current good. It caches the player's holding, market stock and price
	/// into the shared current* fields, writes the key word that buy and sell match on, and updates
	/// the two stock labels. The other trigger methods do the same for their own good.
	/// </summary>
	void foodTrigger(){
		currentPlayerItemAmount = mainPlayer.GetComponent<MainPlayer>().invFood;
		bottomItemDescription.Text = "Food";
		currentItemAmount = foodAmount;
		currentItemPrice = foodPrice;
		inStockLabel.Text = currentItemAmount.ToString();
		playerStockLabel.Text = currentPlayerItemAmount.ToString();	
	}
	
	void waterTrigger(){
		currentPlayerItemAmount = mainPlayer.GetComponent<MainPlayer>().invWater;
		bottomItemDescription.Text = "Water";
		currentItemAmount = waterAmount;
		currentItemPrice = waterPrice;
		inStockLabel.Text = currentItemAmount.ToString();
		playerStockLabel.Text = currentPlayerItemAmount.ToString();	
	}
	
	void gasTrigger(){
		currentPlayerItemAmount = mainPlayer.GetComponent<MainPlayer>().invGas;
		bottomItemDescription.Text = "Gas";
		currentItemAmount = gasAmount;
		currentItemPrice = gasPrice;
		inStockLabel.Text = currentItemAmount.ToString();
		playerStockLabel.Text = currentPlayerItemAmount.ToString();
	}
	
	void ammoTrigger(){
		currentPlayerItemAmount = mainPlayer.GetComponent<MainPlayer>().invAmmo;
		bottomItemDescription.Text = "Ammo";
		currentItemAmount = ammoAmount;
		currentItemPrice = ammoPrice;
		inStockLabel.Text = currentItemAmount.ToString();
		playerStockLabel.Text = currentPlayerItemAmount.ToString();
	}
	
	void luxTrigger(){
		currentPlayerItemAmount = mainPlayer.GetComponent<MainPlayer>().invLux;
		// This exact text is the key that buyTrigger and sellTrigger compare against for luxury
		// goods.
		bottomItemDescription.Text = "Luxories";
		currentItemAmount = luxAmount;
		currentItemPrice = luxPrice;
		inStockLabel.Text = currentItemAmount.ToString();
		playerStockLabel.Text = currentPlayerItemAmount.ToString();
	}
	
	void medsTrigger(){
		currentPlayerItemAmount = mainPlayer.GetComponent<MainPlayer>().invMeds;
		// Medicine is keyed as "Medicine", which the meds branches in buyTrigger and sellTrigger
		// must match.
		bottomItemDescription.Text = "Medicine";
		currentItemAmount = medsAmount;
		currentItemPrice = medsPrice;
		inStockLabel.Text = currentItemAmount.ToString();
		playerStockLabel.Text = currentPlayerItemAmount.ToString();
	}
	
	void vicesTrigger(){
		currentPlayerItemAmount = mainPlayer.GetComponent<MainPlayer>().invVices;
		bottomItemDescription.Text = "Vices";
		currentItemAmount = vicesAmount;
		currentItemPrice = vicesPrice;
		inStockLabel.Text = currentItemAmount.ToString();
		playerStockLabel.Text = currentPlayerItemAmount.ToString();
	}
	
	void weaponsTrigger(){
		currentPlayerItemAmount = mainPlayer.GetComponent<MainPlayer>().invWeapons;
		// Weapons are keyed as "Weapons", while their panel and sprite controls use the "Gun"
		// names.
		bottomItemDescription.Text = "Weapons";
		currentItemAmount = weaponsAmount;
		currentItemPrice = weaponsPrice;
		inStockLabel.Text = currentItemAmount.ToString();
		playerStockLabel.Text = currentPlayerItemAmount.ToString();
	}
}
