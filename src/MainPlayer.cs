/*
 * Holds the player's run state (health, armor, cash, loan, day, zones, inventory, car capacity,
 * saved market and outpost values) on one object that Awake keeps across scene loads, so every
 * scene works on the same instance. setupNewGame sets starting values and then calls saveGame.
 * loadSavedGame reads back the same PlayerPrefs keys plus two collections through ES2, and
 * checkForSavedGame tests the flag that saveGame writes first. Each scene load sets the city
 * banner, refreshes the market and reactivates the HUD bars, and showHUD copies health, armor and
 * day into them. setLastZone grows an unpaid loan and, on travel, advances the day. The play
 * methods share one AudioSource.
 */
using UnityEngine;
using System.Collections.Generic;

public class MainPlayer : MonoBehaviour {
			
	/// <summary>
	/// Current health; checkPlayerDead treats zero or below as death, and showHUD draws it against
	/// max_health (100 in a new game).
	/// </summary>
	public int health;
	public int max_health;
	public bool hasArmor;
	/// <summary>
	/// Shown against max_armor by showHUD; a new game starts at 0 of 100 with hasArmor false.
	/// </summary>
	public int armor;
	public int max_armor;
	public bool hasCar;

	public int clanTotal;

	/// <summary>
	/// Car capacity: seat and driver totals against how many are in use, and trunkSpace against
	/// trunkSpaceUsed, which in this class only getInventoryTotal writes. A new game starts with 2
	/// seats and 2 drivers, 1 of each used, and 30 trunk space. The garage list is stored apart
	/// from the rest, through ES2.
	/// </summary>
	[System.Serializable]
	public class carGarage {
		public int carSeatsTotal = 0;
		public int carSeatsUsed = 0;
		public int driversTotal = 0;
		public int driversUsed = 0;
		public int trunkSpace = 0;
		public int trunkSpaceUsed = 0;
		
		public List<string> garage;
	}
	
	public carGarage cars;
	
	public int clanGuns;
	
	public string clanName;
	public string[] clanMembers;
			
	/// <summary>
	/// Scene names; a new game starts both lastZone and currentZone at "EvansCity3D". futureZone is
	/// set only by setFutureZone and is not saved.
	/// </summary>
	public string lastZone; 
	public string currentZone;
	public string futureZone;
	/// <summary>
	/// Starts at 1 in a new game and rises by one on each setLastZone call made with didTravel
	/// true; MAX_DAYS starts at 30.
	/// </summary>
	public int dayNumber;
	public int MAX_DAYS;
	public bool continuePastMaxDays;
	public bool didWeMakeItMaxDays;
	
	
	/// <summary>
	/// Written by the cash setter when cash rises or drops to zero or below. Writing _cash directly
	/// skips that update.
	/// </summary>
	public int earnedCash;
	public int _cash;
	
	
	/// <summary>
	/// With _cash at 500: setting 700 gives a drop of -200, so earnedCash becomes 700. Setting 300
	/// gives a drop of 200, neither negative nor at least 500, so only _cash changes. Setting 0
	/// gives a drop of 500, at least the old cash, so earnedCash becomes 0. When _cash is already
	/// 0, setting 0 also takes the first branch.
	/// </summary>
	public int cash{
		get{
			return this._cash;
		}
		set{
			// cashDrop is the drop in cash. If it is negative, cash rose. If it is at least the old
			// cash, the new value is zero or below.
			int cashDrop = _cash - value;
			if(cashDrop >= _cash || cashDrop < 0){
				this._cash = value;
				this.earnedCash = _cash;
			}else{
				this._cash = value;	
			}
		}
	}
	
	public int zombiesKilled;
	public int lootersKilled;
	/// <summary>
	/// Starts at 2200 in a new game and grows by 40 on every setLastZone call while isLoanPaid is
	/// false.
	/// </summary>
	public int loanAmount;
	public bool isLoanPaid;
	/// <summary>
	/// Set only by setLastZone and read back through didTravel().
	/// </summary>
	public bool traveled;
	public bool escapedAttack;
	public bool wonAttack;
	public bool isDead;
	
	/// <summary>
	/// Set true by Start, setupNewGame and each travelling setLastZone call. They are not saved, so
	/// after loadSavedGame they keep whatever this instance already held.
	/// </summary>
	public bool isNewZone;
	public bool isNewZoneOutpost;
	public bool isNewZoneGarage;
	
	public int strength;
	
	public AudioClip mainWorldMusic;
	public AudioClip introMusic;
	public AudioClip attackMusic;
	public AudioClip gunShot;
	public AudioClip buySound;
	public AudioClip helicopterFX;
	public AudioClip tick;
	public AudioClip newsTickerFX;
	public AudioClip heartbeatFX;
	public AudioClip enterBagFX;
	
	/// <summary>
	/// Last ID passed to playTrack while music was enabled, including IDs other than 1 to 3 that
	/// play nothing.
	/// </summary>
	public int musicTrackPlaying;
	
	/// <summary>
	/// Counts per good; getInventoryTotal sums all eight as the trunk space in use.
	/// </summary>
	public int invFood;
	public int invWater;
	public int invAmmo;
	public int invWeapons;
	public int invLux;
	public int invVices;
	public int invMeds;
	public int invGas;
	
	
	//player inventory
	
	//prices
	public int savedFoodPrice;
	public int savedWaterPrice;
	public int savedGasPrice;
	public int savedAmmoPrice;
	public int savedLuxPrice;
	public int savedWeaponsPrice;
	public int savedMedsPrice;
	public int savedVicesPrice;
	
	
	// amounts
	public int savedFoodAmount;
	public int savedWaterAmount;
	public int savedGasAmount;
	public int savedAmmoAmount;
	public int savedLuxAmount;
	public int savedWeaponsAmount;
	public int savedMedsAmount;
	public int savedVicesAmount;
	

	/// <summary>
	/// One int per good, written and read by saveGame and loadSavedGame under player_invBoughtFor_
	/// keys; setupNewGame sets all eight to 0.
	/// </summary>
	[System.Serializable]
	public class InventoryBoughtForAmounts {
		public int ammoAmount;
		public int medsAmount;
		public int gunsAmount;
		public int luxAmount;
		public int gasAmount;
		public int vicesAmount;
		public int waterAmount;
		public int foodAmount;
	}
	
	public InventoryBoughtForAmounts invBoughtFor;
	
	/// <summary>
	/// String-to-string map that is emptied on every setLastZone call, replaced by a new empty one
	/// in setupNewGame, and saved through ES2 only when not null.
	/// </summary>
	public Dictionary<string, string> itemIconsDictionary;
	
	public GameObject HUDToolbar;
	public GameObject topHUDBar;
	public GameObject bottomHUDBar;
	public dfProgressBar playerHealthProgressBar;
	public dfProgressBar playerArmorProgressBar;
	public dfLabel dayNumberLabel;
	public dfLabel cityNameLabel;
	
	public GameObject pauseMenu;
	
	// Outpost Saved Items
	
	public bool savedOutpostGunAvail;
	public bool savedOutpostHealthAvail;
	public bool savedOutpostArmorAvail;
	public bool savedOutpostPeopleAvail;
	public int savedOutpostGunPrice;
	public int savedOutpostHealthPrice;
	public int savedOutpostArmorPrice;
	public int savedOutpostPeoplePrice;
	
	/// <summary>
	/// Availability flag and price for three armor, three first aid and three survivor entries.
	/// saveGame writes neither this nor the savedOutpost fields, so they last only while this
	/// object lives.
	/// </summary>
	[System.Serializable]
	public class OutpostSettings {
		public bool armor01_Available;
		public bool armor02_Available;
		public bool armor03_Available;
		public bool firstaid01_Available;
		public bool firstaid02_Available;
		public bool firstaid03_Available;
		public bool survivor01_Available;
		public bool survivor02_Available;
		public bool survivor03_Available;
		
		public int armor01_Price;
		public int armor02_Price;
		public int armor03_Price;
		public int firstaid01_Price;
		public int firstaid02_Price;
		public int firstaid03_Price;
		public int survivor01_Price;
		public int survivor02_Price;
		public int survivor03_Price;
	}
	
	
	public OutpostSettings outpostSave;
	
	// Trash Panel Pull in
	public dfPanel trashPanel;
	
	// CoverFlowPanel pull in
	public dfPanel coverFlowPanel;
	
	// Garage Code //
	public dfPanel garageTrashPanel;
	public dfPanel garageCarCoverFlowPanel;

    [System.Serializable]
    public class NewsEvent {
		public string location;
		public List<string> items;
		public bool increase;
		public int daysAvailable;
	    public int daysSinceAlertActive;	
    	public bool isAlertActive;
	}
	
	public NewsEvent eventData;
	
	public int FOOD_PRICE_MIN;
	public int FOOD_PRICE_MAX;
	
	public int WATER_PRICE_MIN;
	public int WATER_PRICE_MAX;
	
	public int GAS_PRICE_MIN;
	public int GAS_PRICE_MAX;
	
	public int AMMO_PRICE_MIN;
	public int AMMO_PRICE_MAX;
	
	public int LUX_PRICE_MIN;
	public int LUX_PRICE_MAX;
	
	public int MEDS_PRICE_MIN;
	public int MEDS_PRICE_MAX;
	
	public int VICES_PRICE_MIN;
	public int VICES_PRICE_MAX;
	
	public int WEAPONS_PRICE_MIN;
	public int WEAPONS_PRICE_MAX;
	
	public bool transferedInFromDetour;
	public bool newMarketFromDetour;
	
	public string levelToTransferToWhenDone;
	
	public bool futureRewardAfterFight;
	public bool sheriffReward;
	
	public bool loadFightDetour;
	
	public dfSprite areaSignHeader;
	
	public GameObject marketHandler;
	
	public AudioClip storeMusic;
	public AudioClip majorCityTheme;
	public AudioClip smallCityTheme;
	
	public bool isLooterFight = false;
	public bool isPauseShown = false;
	/// <summary>
	/// Saved and loaded with the rest; a new game sets all three to false.
	/// </summary>
	public bool hasBeenToMarket;
	public bool hasBeenToOutpost;
	public bool hasBeenToGarage;
    
    /// <summary>
    /// Unity calls this after each scene load, which reaches this object because Awake keeps it
    /// alive. The banner and market refresh come first. Both bars are then made active, so bars
    /// hidden by the pause button before a load come back. The Map and Settings scenes then hide
    /// the toolbar again through showHUD.
    /// </summary>
    private void OnLevelWasLoaded() {
        displayHUDBanner();
		if (!this.topHUDBar.activeInHierarchy) {
			this.topHUDBar.SetActive(true);	
		}
		if (!this.bottomHUDBar.activeInHierarchy) {
			this.bottomHUDBar.SetActive(true);	
		}
		if (Application.loadedLevelName == "Map" || Application.loadedLevelName == "Settings") {
			this.showHUD(false);
		}
    }
    
	void Awake()
	{
    	// Without this the object, and with it the whole run state, would be destroyed on the next
    	// scene load.
    	DontDestroyOnLoad(this.gameObject);	
	}
	// Use this for initialization
	void Start () {
		// Runs once for the persistent object: keeps the screen awake, hides the toolbar until a
		// scene shows it, and marks the zone, outpost and garage as new.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		this.showHUD(false);
		this.isNewZone = true;
		this.isNewZoneGarage = true;
		this.isNewZoneOutpost = true;
	}
	
	// Pause HUD
	void Update () {
        // On MenuScreen Escape quits; in any other scene it toggles the pause menu.
        if(Input.GetKeyDown(KeyCode.Escape)) {
			if (Application.loadedLevelName == "MenuScreen") {
				Application.Quit();
			} else {
				this.isPauseShown = !this.isPauseShown;
				pauseMenu.SetActive(this.isPauseShown);
				// Closing gives back the HUD bars that the pause button hid.
				if (!this.isPauseShown) {
					this.topHUDBar.SetActive(true);
					this.bottomHUDBar.SetActive(true);
				}
			}
        } 
	}
	
	/// <summary>
	/// The bars and the day label are refreshed on every call, even when hiding, so callers that
	/// change health, armor or day call this to redraw them.
	/// </summary>
	public void showHUD(bool isShown) {
		HUDToolbar.SetActive(isShown);
		playerHealthProgressBar.MaxValue = max_health;
		playerHealthProgressBar.Value = health;
		
		playerArmorProgressBar.MaxValue = max_armor;
		playerArmorProgressBar.Value = armor;
		
		dayNumberLabel.Text = dayNumber.ToString();
	}
	
	public void checkPlayerDead() {
		// Health of exactly 0 counts as dead. GameOver loads asynchronously, and above zero
		// nothing happens.
		if (health <= 0) {
			Application.LoadLevelAsync("GameOver");	
		}
	}
	
	public void saveGame() {
		// Writing the saved-game flag is what makes checkForSavedGame return true later. Each key
		// here must match its read in loadSavedGame. carSeatsTotal is stored under
		// player_carSeatsAvailable. trunkSpaceUsed is not stored, because getInventoryTotal
		// recomputes it.
		PlayerPrefsX.SetBool("player_isSavedGame", true);
		PlayerPrefs.SetInt("player_health", health);
		PlayerPrefs.SetInt("player_max_health", max_health);
		PlayerPrefsX.SetBool("player_hasArmor", hasArmor);
		PlayerPrefs.SetInt("player_armor", armor);
		PlayerPrefs.SetInt("player_max_armor", max_armor);
		PlayerPrefsX.SetBool("player_hasCar", hasCar);
		PlayerPrefs.SetInt("player_clanTotal", clanTotal);
		PlayerPrefs.SetInt("player_clanGuns", clanGuns);
		PlayerPrefs.SetString("player_clanName", clanName);
		PlayerPrefs.SetString("player_lastZone", lastZone);
		PlayerPrefs.SetString("player_currentZone", currentZone);
		PlayerPrefs.SetInt("player_dayNumber", dayNumber);
		PlayerPrefs.SetInt("player_MAX_DAYS", MAX_DAYS);
		PlayerPrefsX.SetBool("player_continuePastMaxDays", continuePastMaxDays);
		PlayerPrefsX.SetBool("player_didWeMakeItMaxDays", didWeMakeItMaxDays);
		PlayerPrefs.SetInt("player_cash", cash);
		PlayerPrefs.SetInt("player_loanAmount", loanAmount);
		PlayerPrefsX.SetBool("player_isLoanPaid", isLoanPaid);
		PlayerPrefs.SetInt("player_strength", strength);
		PlayerPrefs.SetInt("player_invFood", invFood);
		PlayerPrefs.SetInt("player_invWater", invWater);
		PlayerPrefs.SetInt("player_invAmmo", invAmmo);
		PlayerPrefs.SetInt("player_invWeapons", invWeapons);
		PlayerPrefs.SetInt("player_invLux", invLux);
		PlayerPrefs.SetInt("player_invVices", invVices);
		PlayerPrefs.SetInt("player_invMeds", invMeds);
		PlayerPrefs.SetInt("player_invGas", invGas);
		PlayerPrefs.SetInt("player_savedFoodPrice", savedFoodPrice);
		PlayerPrefs.SetInt("player_savedWaterPrice", savedWaterPrice);
		PlayerPrefs.SetInt("player_savedGasPrice", savedGasPrice);
		PlayerPrefs.SetInt("player_savedAmmoPrice", savedAmmoPrice);
		PlayerPrefs.SetInt("player_savedLuxPrice", savedLuxPrice);
		PlayerPrefs.SetInt("player_savedWeaponsPrice", savedWeaponsPrice);
		PlayerPrefs.SetInt("player_savedMedsPrice", savedMedsPrice);
		PlayerPrefs.SetInt("player_savedVicesPrice", savedVicesPrice);
		PlayerPrefs.SetInt("player_savedFoodAmount", savedFoodAmount);
		PlayerPrefs.SetInt("player_savedWaterAmount", savedWaterAmount);
		PlayerPrefs.SetInt("player_savedGasAmount", savedGasAmount);
		PlayerPrefs.SetInt("player_savedAmmoAmount", savedAmmoAmount);
		PlayerPrefs.SetInt("player_savedLuxAmount", savedLuxAmount);
		PlayerPrefs.SetInt("player_savedWeaponsAmount", savedWeaponsAmount);
		PlayerPrefs.SetInt("player_savedMedsAmount", savedMedsAmount);
		PlayerPrefs.SetInt("player_savedVicesAmount", savedVicesAmount);
		
		// parse and save the invBoughtFor
		PlayerPrefs.SetInt("player_invBoughtFor_ammoAmount", invBoughtFor.ammoAmount);
		PlayerPrefs.SetInt("player_invBoughtFor_gasAmount", invBoughtFor.gasAmount);
		PlayerPrefs.SetInt("player_invBoughtFor_waterAmount", invBoughtFor.waterAmount);
		PlayerPrefs.SetInt("player_invBoughtFor_foodAmount", invBoughtFor.foodAmount);
		PlayerPrefs.SetInt("player_invBoughtFor_luxAmount", invBoughtFor.luxAmount);
		PlayerPrefs.SetInt("player_invBoughtFor_gunsAmount", invBoughtFor.gunsAmount);
		PlayerPrefs.SetInt("player_invBoughtFor_medsAmount", invBoughtFor.medsAmount);
		PlayerPrefs.SetInt("player_invBoughtFor_vicesAmount", invBoughtFor.vicesAmount);
		
		PlayerPrefs.SetInt("player_trunkSpace", cars.trunkSpace);
		PlayerPrefs.SetInt("player_carSeatsAvailable", cars.carSeatsTotal);
		PlayerPrefs.SetInt("player_carSeatsUsed", cars.carSeatsUsed);
		PlayerPrefs.SetInt("player_carDriversTotal", cars.driversTotal);
		PlayerPrefs.SetInt("player_carDriversUsed", cars.driversUsed);
		PlayerPrefs.SetInt("player_zombiesKilled", zombiesKilled);
		PlayerPrefs.SetInt("player_lootersKilled", lootersKilled);
		PlayerPrefsX.SetBool("player_hasBeenToMarket", hasBeenToMarket);
		PlayerPrefsX.SetBool("player_hasBeenToOutpost", hasBeenToOutpost);
		PlayerPrefsX.SetBool("player_hasBeenToGarage", hasBeenToGarage);
		PlayerPrefs.SetInt("player_earnedCash", earnedCash);
		// The garage list and the icon dictionary go through ES2 under a path and tag, not through
		// PlayerPrefs. Each load call must use the same path and tag as its save.
		if (cars.garage != null) {
			ES2.Save(cars.garage, "player.save?tag=carsGarage");
		}
		
		if (itemIconsDictionary != null) {
			ES2.Save(itemIconsDictionary, "player.sav?tag=itemIconsDictionary");
		}
		// Writes the PlayerPrefs values set above to storage, including any other pending
		// preference such as Settings_Volume from setupNewGame.
		PlayerPrefs.Save();
	}
	
	/// <summary>
	/// Reads back the keys saveGame writes. invBoughtFor and cars must already exist, since only
	/// their fields are assigned. futureZone, the new-zone flags and the outpost data are not
	/// restored.
	/// </summary>
	public void loadSavedGame() {
		this.health = PlayerPrefs.GetInt("player_health");
		this.max_health = PlayerPrefs.GetInt("player_max_health");
		this.hasArmor = PlayerPrefsX.GetBool("player_hasArmor");
		this.armor = PlayerPrefs.GetInt("player_armor");
		this.max_armor = PlayerPrefs.GetInt("player_max_armor");
		this.hasCar = PlayerPrefsX.GetBool("player_hasCar");
		this.clanTotal = PlayerPrefs.GetInt("player_clanTotal");
		this.clanGuns = PlayerPrefs.GetInt("player_clanGuns");
		this.clanName = PlayerPrefs.GetString("player_clanName");
		this.lastZone = PlayerPrefs.GetString("player_lastZone");
		this.currentZone = PlayerPrefs.GetString("player_currentZone");
		this.dayNumber = PlayerPrefs.GetInt("player_dayNumber");
		this.MAX_DAYS = PlayerPrefs.GetInt("player_MAX_DAYS");
		this.continuePastMaxDays = PlayerPrefsX.GetBool("player_continuePastMaxDays");
		this.didWeMakeItMaxDays = PlayerPrefsX.GetBool("player_didWeMakeItMaxDays");
		// Going through the cash setter may change earnedCash. earnedCash is read after this, so
		// it ends up as the saved value; keep that read below this line.
		this.cash = PlayerPrefs.GetInt("player_cash");
		this.loanAmount = PlayerPrefs.GetInt("player_loanAmount");
		this.isLoanPaid = PlayerPrefsX.GetBool("player_isLoanPaid");
		this.strength = PlayerPrefs.GetInt("player_strength");
		this.invFood = PlayerPrefs.GetInt("player_invFood");
		this.invWater = PlayerPrefs.GetInt("player_invWater");
		this.invAmmo = PlayerPrefs.GetInt("player_invAmmo");
		this.invWeapons = PlayerPrefs.GetInt("player_invWeapons");
		this.invLux = PlayerPrefs.GetInt("player_invLux");
		this.invVices = PlayerPrefs.GetInt("player_invVices");
		this.invMeds = PlayerPrefs.GetInt("player_invMeds");
		this.invGas = PlayerPrefs.GetInt("player_invGas");
		this.savedFoodPrice = PlayerPrefs.GetInt("player_savedFoodPrice");
		this.savedWaterPrice = PlayerPrefs.GetInt("player_savedWaterPrice");
		this.savedGasPrice = PlayerPrefs.GetInt("player_savedGasPrice");
		this.savedAmmoPrice = PlayerPrefs.GetInt("player_savedAmmoPrice");
		this.savedLuxPrice = PlayerPrefs.GetInt("player_savedLuxPrice");
		this.savedWeaponsPrice = PlayerPrefs.GetInt("player_savedWeaponsPrice");
		this.savedMedsPrice = PlayerPrefs.GetInt("player_savedMedsPrice");
		this.savedVicesPrice = PlayerPrefs.GetInt("player_savedVicesPrice");
		this.savedFoodAmount = PlayerPrefs.GetInt("player_savedFoodAmount");
		this.savedWaterAmount = PlayerPrefs.GetInt("player_savedWaterAmount");
		this.savedGasAmount = PlayerPrefs.GetInt("player_savedGasAmount");
		this.savedAmmoAmount = PlayerPrefs.GetInt("player_savedAmmoAmount");
		this.savedLuxAmount = PlayerPrefs.GetInt("player_savedLuxAmount");
		this.savedWeaponsAmount = PlayerPrefs.GetInt("player_savedWeaponsAmount");
		this.savedMedsAmount = PlayerPrefs.GetInt("player_savedMedsAmount");
		this.savedVicesAmount = PlayerPrefs.GetInt("player_savedVicesAmount");
		
		this.invBoughtFor.ammoAmount = PlayerPrefs.GetInt("player_invBoughtFor_ammoAmount");
		this.invBoughtFor.gasAmount = PlayerPrefs.GetInt("player_invBoughtFor_gasAmount");
		this.invBoughtFor.waterAmount = PlayerPrefs.GetInt("player_invBoughtFor_waterAmount");
		this.invBoughtFor.foodAmount = PlayerPrefs.GetInt("player_invBoughtFor_foodAmount");
		this.invBoughtFor.luxAmount = PlayerPrefs.GetInt("player_invBoughtFor_luxAmount");
		this.invBoughtFor.gunsAmount = PlayerPrefs.GetInt("player_invBoughtFor_gunsAmount");
		this.invBoughtFor.medsAmount = PlayerPrefs.GetInt("player_invBoughtFor_medsAmount");
		this.invBoughtFor.vicesAmount = PlayerPrefs.GetInt("player_invBoughtFor_vicesAmount");
		
		this.earnedCash = PlayerPrefs.GetInt("player_earnedCash");
		this.zombiesKilled = PlayerPrefs.GetInt("player_zombiesKilled");
		this.lootersKilled = PlayerPrefs.GetInt("player_lootersKilled");
		this.hasBeenToGarage = PlayerPrefsX.GetBool("player_hasBeenToGarage");
		this.hasBeenToMarket = PlayerPrefsX.GetBool("player_hasBeenToMarket");
		this.hasBeenToOutpost = PlayerPrefsX.GetBool("player_hasBeenToOutpost");
		
		cars.trunkSpace = PlayerPrefs.GetInt("player_trunkSpace");
		cars.carSeatsTotal = PlayerPrefs.GetInt("player_carSeatsAvailable");
		cars.carSeatsUsed = PlayerPrefs.GetInt("player_carSeatsUsed");
		cars.driversTotal = PlayerPrefs.GetInt("player_carDriversTotal");
		cars.driversUsed = PlayerPrefs.GetInt("player_carDriversUsed");
		
		cars.garage = ES2.LoadList<string>("player.save?tag=carsGarage");
		
		itemIconsDictionary = ES2.LoadDictionary<string, string>("player.sav?tag=itemIconsDictionary");		
	}
	
	/// <summary>
	/// Resets the run to fixed starting values and ends with saveGame, so after a new game
	/// checkForSavedGame returns true and the starting state is already stored.
	/// </summary>
	public void setupNewGame() {
		this.dayNumber = 1;
		this.health = 100;
		this.max_health = 100;
		this.hasArmor = false;
		this.armor = 0;
		this.max_armor = 100;
		this.hasCar = false;
		this.clanTotal = 0;
		this.clanGuns = 0;
		this.clanName = "The Griswolds";
		// Setting cash from a lower old value also sets earnedCash (from 0 to 2000 it becomes
		// 2000), so the next line has to reset it to 0 afterwards.
		this.cash = 2000;
		this.earnedCash = 0;
		this.zombiesKilled = 0;
		this.lootersKilled = 0;
		this.loanAmount = 2200;
		this.isLoanPaid = false;
		this.MAX_DAYS = 30;
		this.continuePastMaxDays = false;
		this.didWeMakeItMaxDays = false;
		this.isNewZone = true;
		this.isNewZoneOutpost = true;
		this.isNewZoneGarage = true;
		this.strength = 5;
		this.invFood = 0;
		this.invWater = 0;
		this.invAmmo = 0;
		this.invWeapons = 0;
		this.invLux = 0;
		this.invVices = 0;
		this.invMeds = 0;
		this.invGas = 0;
		this.hasBeenToGarage = false;
		this.hasBeenToMarket = false;
		this.hasBeenToOutpost = false;
		
		this.itemIconsDictionary = new Dictionary<string, string>() {};
			
		this.lastZone = "EvansCity3D";
		this.currentZone = "EvansCity3D";
		this.cars.trunkSpace = 30;
		this.cars.carSeatsTotal = 2;
		this.cars.carSeatsUsed = 1;
		this.cars.driversTotal = 2;
		this.cars.driversUsed = 1;
		this.invBoughtFor.ammoAmount = 0;
		this.invBoughtFor.gasAmount = 0;
		this.invBoughtFor.foodAmount = 0;
		this.invBoughtFor.waterAmount = 0;
		this.invBoughtFor.gunsAmount = 0;
		this.invBoughtFor.luxAmount = 0;
		this.invBoughtFor.vicesAmount = 0;
		this.invBoughtFor.medsAmount = 0;
		// Also sets the Settings_Volume preference; the PlayerPrefs.Save inside saveGame writes it
		// out with the rest.
		PlayerPrefs.SetFloat("Settings_Volume", 0.15f);
		
		this.saveGame();
		
	}
	
	public bool checkForSavedGame() {
		// The flag is written only by saveGame, which setupNewGame also calls.
		return PlayerPrefsX.GetBool("player_isSavedGame");
	}
		
	// Set current zone for Map
	public void setCurrentZone(string zoneName) {
		this.currentZone = zoneName;
	}
	
	// Set the last zone once you travel to a new area
	public void setLastZone(string zoneName, bool didTravel = false) {
		this.traveled = didTravel;
		this.lastZone = zoneName;
		
		if (didTravel) {
			this.dayNumber += 1;
		}
		
		if (itemIconsDictionary != null) {
			this.itemIconsDictionary.Clear();
			
		}
		
		if(this.isLoanPaid == false){
			this.loanAmount = this.loanAmount + 40;
		}
		if (didTravel) {
			this.isNewZone = true;
			this.isNewZoneOutpost = true;
			this.isNewZoneGarage = true;
			// return all items from trash pile to store
			dfList<dfControl> trash = new dfList<dfControl>(this.trashPanel.Controls);
			if (trash.Count > 0) {
				for (int i = 0; i < trash.Count; i++) {
					dfControl item = trash[i];
					item.transform.parent = coverFlowPanel.transform;
				}
			}
		}
	}
	
	public void setFutureZone(string zone) {
		this.futureZone = zone;	
	}

	// get the last zone when entering the farm
	public string getLastZone() {
		return this.lastZone;
	}
	
	public string getCurrentZone() {
		return this.currentZone;
	}
	
	public bool didTravel() {
		return this.traveled;	
	}
	
	/// <summary>
	/// With music enabled, IDs 1 to 3 pick the main world, intro or attack track after stopping the
	/// source. Any other ID just stops it but is still recorded. With music disabled, the source
	/// stops and musicTrackPlaying is left unchanged.
	/// </summary>
	public void playTrack(int audioID) {
		if (PlayerPrefsX.GetBool("Settings_EnableMusic")) {
			this.GetComponent<AudioSource>().Stop();
			if (audioID == 1) {
				this.GetComponent<AudioSource>().PlayOneShot(mainWorldMusic);
			} else if (audioID == 2) {
				this.GetComponent<AudioSource>().PlayOneShot(introMusic);
			} else if (audioID == 3) {
				this.GetComponent<AudioSource>().PlayOneShot(attackMusic);
			}
			this.musicTrackPlaying = audioID;
		} else {
			this.GetComponent<AudioSource>().Stop();	
		}
	}
	
	public void playTick() {
		// These effects set the shared AudioSource to 0.15 before playing, and that volume stays
		// set for whatever plays next on it.
		this.GetComponent<AudioSource>().volume = 0.15f;
		this.GetComponent<AudioSource>().PlayOneShot(tick);
	}

	public void playGunShot() {
		this.GetComponent<AudioSource>().volume = 0.15f;
		this.GetComponent<AudioSource>().PlayOneShot(gunShot);
	}
	
	public void playBuySound() {
		this.GetComponent<AudioSource>().volume = 0.15f;
		this.GetComponent<AudioSource>().PlayOneShot(buySound);
	}
	
	public void playBagSound() {
		this.GetComponent<AudioSource>().volume = 0.15f;
		this.GetComponent<AudioSource>().PlayOneShot(this.enterBagFX);
	}
	
	/// <summary>
	/// No volume is set here or in playHeartbeatFX, so these play at whatever volume the source
	/// last had.
	/// </summary>
	public void playNewsTickerFX() {
		this.GetComponent<AudioSource>().PlayOneShot(newsTickerFX);	
	}
	
	public void playHeartbeatFX() {
		this.GetComponent<AudioSource>().PlayOneShot(heartbeatFX);
	}
	
	/// <summary>
	/// Goes through MusicManager instead of this object's AudioSource.
	/// </summary>
	public void playStoreMusic() {
		MusicManager.stop(); // first we stop all the currently playing music! Either nothign or overworld
		MusicManager.play(this.storeMusic); //using a 3d sound service to stop and start music
	}
	
	public void playAreaMusic() {
		// Four scenes get majorCityTheme and three get smallCityTheme. In any other scene nothing
		// is stopped or started, so the current music keeps playing.
		switch (Application.loadedLevelName) {
			case "EvansCity3D":
				MusicManager.stop(); // first we stop all the currently playing music! Either nothign or overworld
				MusicManager.play(this.majorCityTheme); //using a 3d sound service to stop and start music
				break;
			case "AnthemCity3D":
				MusicManager.stop(); // first we stop all the currently playing music! Either nothign or overworld
				MusicManager.play(this.majorCityTheme); //using a 3d sound service to stop and start music
				break;
			case "CoalHollow3D":
				MusicManager.stop(); // first we stop all the currently playing music! Either nothign or overworld
				MusicManager.play(this.majorCityTheme); //using a 3d sound service to stop and start music
				break;
			case "DukesPoint3D":
				MusicManager.stop(); // first we stop all the currently playing music! Either nothign or overworld
				MusicManager.play(this.majorCityTheme); //using a 3d sound service to stop and start music
				break;
			case "DenboCounty3D":
				MusicManager.stop(); // first we stop all the currently playing music! Either nothign or overworld
				MusicManager.play(this.smallCityTheme); //using a 3d sound service to stop and start music
				break;
			case "EHickory3D":
				MusicManager.stop(); // first we stop all the currently playing music! Either nothign or overworld
				MusicManager.play(this.smallCityTheme); //using a 3d sound service to stop and start music
				break;
			case "WHickory3D":
				MusicManager.stop(); // first we stop all the currently playing music! Either nothign or overworld
				MusicManager.play(this.smallCityTheme); //using a 3d sound service to stop and start music
				break;
		}
	}
	
	void OnApplicationPause(bool paused) {
		if (paused && (Application.loadedLevelName == "MenuScreen" || Application.loadedLevelName == "EvdaNixIntro")) {
			// do nothing
		}
	
	}
	
	void OnApplicationFocus( bool focus ) {
		if (focus && (Application.loadedLevelName == "MenuScreen" || Application.loadedLevelName == "EvdaNixIntro")) {
			// do nothing
		}
	}
	
	/// <summary>
	/// Every unit of every good counts as one unit of trunk space. For example, 10 food, 5 water
	/// and 3 ammo give 18, which is stored in trunkSpaceUsed and returned. A new game's trunkSpace
	/// is 30.
	/// </summary>
	public int getInventoryTotal() {
		int inventoryTotal = invFood + invWater + invVices + invWeapons + invGas + invLux + invMeds + invAmmo;
		cars.trunkSpaceUsed = inventoryTotal;
		return inventoryTotal;
	}
	
	// On Clicking Button (PAUSE MENU)
	public void OnClick(dfControl control, dfMouseEventArgs mouseEvent) {
		// Buttons are told apart by control name. MapButton records the current scene as
		// currentZone before loading Map, so the map knows where the player is.
		if (control.name == "MapButton") {
			
			this.setCurrentZone(Application.loadedLevelName);
			Application.LoadLevelAsync("Map");
		}
		if (control.name == "InventoryButton") {
			this.GetComponent<OpenInventory>().showInventory();	
		}
		if (control.name == "PauseButton") {
			this.topHUDBar.SetActive(false);
			this.bottomHUDBar.SetActive(false);
			pauseMenu.SetActive(true);
			this.isPauseShown = true;
		}
		if (control.name == "HUD_BackButton") {
			this.topHUDBar.SetActive(true);
			this.bottomHUDBar.SetActive(true);
			pauseMenu.SetActive(false);
			this.isPauseShown = false;
		}
		if (control.name == "HUD_SettingsButton") {
			// Calling setLastZone with false still empties the icon dictionary and adds 40 to an
			// unpaid loan, even though no day passes.
			this.setLastZone(Application.loadedLevelName, false);
			Application.LoadLevelAsync("Settings");
			
		}
	}
	
	/// <summary>
	/// For the seven city scenes, sets the label text and sign sprite, then refreshes the market
	/// through the Market_Handler on marketHandler, which must be present. Any other scene leaves
	/// the label as it was and gets no refresh.
	/// </summary>
	void displayHUDBanner() {
		switch (Application.loadedLevelName) {
			case "AnthemCity3D":
				this.cityNameLabel.Text = "Anthem City";
				this.areaSignHeader.SpriteName = "Nevilles";
				this.marketHandler.GetComponent<Market_Handler>().refreshMarket();
				break;
			case "CoalHollow3D":
				this.cityNameLabel.Text = "Coal Hollow";
				this.areaSignHeader.SpriteName = "Nevilles";
				this.marketHandler.GetComponent<Market_Handler>().refreshMarket();
				break;
			case "DenboCounty3D":
				this.cityNameLabel.Text = "Denbo County";
				this.areaSignHeader.SpriteName = "Cortmans";
				this.marketHandler.GetComponent<Market_Handler>().refreshMarket();
				break;
			case "DukesPoint3D":
				this.cityNameLabel.Text = "Dukes Point";
				this.areaSignHeader.SpriteName = "JohnnReds";
				this.marketHandler.GetComponent<Market_Handler>().refreshMarket();
				break;
			case "EHickory3D":
				this.cityNameLabel.Text = "East Hickory";
				this.areaSignHeader.SpriteName = "Nevilles";
				this.marketHandler.GetComponent<Market_Handler>().refreshMarket();
				break;
			case "EvansCity3D":
				this.cityNameLabel.Text = "Evans City";
				this.areaSignHeader.SpriteName = "Nevilles";
				this.marketHandler.GetComponent<Market_Handler>().refreshMarket();
				break;
			case "WHickory3D":
				this.cityNameLabel.Text = "West Hickory";
				this.areaSignHeader.SpriteName = "Cortmans";
				this.marketHandler.GetComponent<Market_Handler>().refreshMarket();
				break;
		}
		
	}
}
