// The player's windows, children of the persistent player object: market, item card, outpost,
// garage, bank, inventory and news radio. Each shop's manager sits on the window's parent; the
// window itself is inactive until opened.
using UnityEngine;

public static partial class Scenes {
	/// <summary>
	/// Ten digits and Clear, in that order; the item card and the bank each get their own set of
	/// these buttons.
	/// </summary>
	static readonly string[] Keypad = { "0Button", "1Button", "2Button", "3Button", "4Button", "5Button", "6Button", "7Button", "8Button", "9Button", "ClearButton" };

	/// <summary>
	/// Builds the shops, bank, inventory and radio under the player; each Open script goes on the
	/// player itself and is given its window, and all windows share one alert object.
	/// </summary>
	static void Windows(GameObject player, MainPlayer mp, GameObject alert) {
		// The card comes first so its buttons are found before the market's of the same names.
		ItemCardPopupManager card = ItemCard(player, alert);
		// Market returns the wrapper that holds Market_Handler, not the window, and that wrapper
		// is what the player keeps.
		mp.marketHandler = Market(player, alert, card);
		Outpost(player, mp, alert);
		Garage(player, mp, alert);
		Bank(player, alert);
		Inventory(player);
		News(player, mp);
	}

	/// <summary>The market's item card: a hidden panel, pushed modal by the market, with its keypad.</summary>
	static ItemCardPopupManager ItemCard(GameObject player, GameObject alert) {
		// The card panel sits directly under the player, outside the market window, and its
		// manager sits on the panel itself.
		dfPanel panel = Host.Control<dfPanel>("ItemCardPopup", player);
		panel.IsVisible = false;
		panel.gameObject.AddComponent<AudioSource>();
		ItemCardPopupManager card = Host.Add<ItemCardPopupManager>(panel.gameObject);
		card.mainPlayer = player;
		card.alertPopup = alert;
		// BuyButton and SellButton repeat names the market window also uses; only the parent tells
		// them apart.
		Buttons(panel.gameObject, Keypad);
		Buttons(panel.gameObject, "BuyButton", "SellButton", "CancelButton");
		return card;
	}

	/// <summary>
	/// The market, outpost and garage share one shape: a "2.0" wrapper under the player holds the
	/// manager, the window inside it is made with false, and an Open script on the player points at
	/// that window.
	/// </summary>
	static GameObject Market(GameObject player, GameObject alert, ItemCardPopupManager card) {
		GameObject go = Host.Make("MarketWindow2.0", player);
		GameObject window = Host.Make("MarketWindow", go, false);
		Market_Handler market = Host.Add<Market_Handler>(go, window);
		Host.Add<OpenMarket>(player).marketWindow = window;
		market.mainPlayer = player;
		market.alertPopup = alert;
		market.marketUIRoot = window;
		// The card's manager sits on its panel, so GetComponent returns that same dfPanel.
		market.cardItemPopup = card.GetComponent<dfPanel>();
		// Card and market point at each other: the card gets the wrapper, and the market gets the
		// card's panel.
		card.marketWindow = go;
		foreach (string item in new[] { "Water", "Ammo", "Gas", "Gun", "Vice", "Lux", "Food", "Med" }) {
			dfPanel panel = Host.Control<dfPanel>(item + "Panel", window);
			// Set looks up a field by name on itemButtons, so "Water" fills waterPanel; that exact
			// public field must exist on its type.
			Set(market.itemButtons, item.ToLower() + "Panel", panel);
			Host.Control<dfSprite>(item + "Sprite01", panel.gameObject);
		}
		Buttons(window, "BuyButton", "SellButton", "ExitButton", "MarketHelpButton");
		// Both popups get a child called NoButton; each is a separate object under its own popup.
		market.buyPopup = Popup("BuyPopup", window, "YesBuyButton", "NoButton");
		market.sellPopup = Popup("SellPopup", window, "YesSellButton", "NoButton");
		market.marketHelpPopup = Popup("MarketHelpPopup", window, "MarketHelpNextButton");
		market.bubGameObject = Host.Make("Bub", window, false);

		ShowPreviousPurchasedPriceMarket ppp = Host.Add<ShowPreviousPurchasedPriceMarket>(window);
		ppp.mainPlayer = player;
		ppp.showPPPButton = Host.Control<dfButton>("ShowPPPButton", window);
		// These names differ from the market list above ("guns", not "Gun"); "meds" fills medsPPP
		// and medsPPPLabel, and the label is a child of its sign.
		foreach (string item in new[] { "guns", "ammo", "gas", "luxe", "food", "water", "meds", "vices" }) {
			dfSprite sign = Host.Control<dfSprite>(item + "PPP", window);
			sign.IsVisible = false;
			Set(ppp, item + "PPP", sign);
			Set(ppp, item + "PPPLabel", Host.Control<dfLabel>(item + "PPPLabel", sign.gameObject));
		}
		return go;
	}

	static void Outpost(GameObject player, MainPlayer mp, GameObject alert) {
		GameObject go = Host.Make("Outpost2.0", player);
		GameObject window = Host.Make("OutpostWindow", go, false);
		Outpost_Manager2 outpost = Host.Add<Outpost_Manager2>(go, window);
		Host.Add<OpenOutpost>(player).outpostWindow = window;
		outpost.mainPlayer = player;
		outpost.alertPopup = alert;
		outpost.outpostUIRoot = window;
		// The cover-flow panel is stored on MainPlayer as well, while the outpost gets its
		// dfCoverflow and its transform.
		mp.coverFlowPanel = Host.Control<dfPanel>("CardCoverFlow", window);
		outpost.cardCoverFlow = mp.coverFlowPanel.gameObject.AddComponent<dfCoverflow>();
		outpost.cardCoverFlowTransform = mp.coverFlowPanel.transform;
		// Nine card panels become children of the cover flow, in this order; their names stand as
		// written.
		foreach (string name in new[] { "LeatherJacket", "ArmoredVest", "ArmoredJacket", "FirstAidKit", "MedicKit", "EMTBag", "Survivor", "PoliceOfficer", "Solider" }) {
			Host.Control<dfPanel>(name, mp.coverFlowPanel.gameObject);
		}
		mp.trashPanel = Host.Control<dfPanel>("CardTrash", window);
		outpost.trashPanel = mp.trashPanel.gameObject;
		Buttons(window, "BuyButton", "ExitButton", "OutpostHelpButton");
		outpost.buyPopup = Popup("OutpostBuyPopup", window, "YesButton", "NoButton");
		// The garage's buy popup has labels with the same two names, each under its own popup.
		outpost.buyPopupItemName = Host.Control<dfLabel>("buyPopupItemName", outpost.buyPopup.gameObject);
		outpost.buyPopupCardPrice = Host.Control<dfLabel>("buyPopupCardPrice", outpost.buyPopup.gameObject);
		outpost.outpostHelpPopup = Popup("OutpostHelpPopup", window, "OutpostHelpNextButton");
		outpost.bubGameObject = Host.Make("Bub", window, false);
	}

	static void Garage(GameObject player, MainPlayer mp, GameObject alert) {
		GameObject go = Host.Make("GarageWindow2.0", player);
		GameObject window = Host.Make("GarageWindow", go, false);
		GarageManager garage = Host.Add<GarageManager>(go, window);
		Host.Add<OpenGarage>(player).garageWindow = window;
		garage.mainPlayer = player;
		garage.alertPopup = alert;
		garage.garageUIRoot = window;
		mp.garageCarCoverFlowPanel = Host.Control<dfPanel>("CarCoverFlow", window);
		garage.carsPanel = mp.garageCarCoverFlowPanel.gameObject.AddComponent<dfCoverflow>();
		garage.carsPanelHolder = mp.garageCarCoverFlowPanel.transform;
		// The car panels are made with Make and given a dfPanel afterwards, not built through
		// Control.
		foreach (string name in new[] { "ChoppaKingPanel", "MrWhoopiePanel", "NomadPanel", "NorrisDeluxePanel", "NorrisPanel", "SedanPanel" }) {
			GameObject car = Host.Make(name, mp.garageCarCoverFlowPanel.gameObject);
			car.AddComponent<dfPanel>();
			// Only NorrisDeluxePanel is tagged RareCar and kept as rarePanel; the other five stay
			// Untagged.
			if (name == "NorrisDeluxePanel") {
				car.tag = "RareCar";
				garage.rarePanel = car;
			}
		}
		mp.garageTrashPanel = Host.Control<dfPanel>("CarTrash", window);
		garage.trashPanel = mp.garageTrashPanel.gameObject;
		Buttons(window, "BuyButton", "ExitButton", "GarageHelpButton");
		garage.buyPopup = Popup("GarageBuyPopup", window, "YesButton", "NoButton");
		garage.buyPopupItemName = Host.Control<dfLabel>("buyPopupItemName", garage.buyPopup.gameObject);
		garage.buyPopupCardPrice = Host.Control<dfLabel>("buyPopupCardPrice", garage.buyPopup.gameObject);
		garage.garageHelpPopup = Popup("GarageHelpPopup", window, "GarageHelpNextButton");
		garage.bubGameObject = Host.Make("Bub", window, false);
	}

	static void Bank(GameObject player, GameObject alert) {
		// The bank has no wrapper: its window carries the AudioSource and bank_code itself, so
		// while the window is inactive bank_code gets no Awake or Update.
		GameObject window = Host.Make("BankWindow", player, false);
		window.AddComponent<AudioSource>();
		bank_code bank = Host.Add<bank_code>(window);
		Host.Add<OpenBank>(player).bankWindow = window;
		bank.mainPlayer = player;
		bank.alertPopup = alert;
		bank.bankUIRoot = window;
		// LoanPopup gets no buttons; its only child is the label added next.
		bank.loanPopup = Popup("LoanPopup", window);
		Host.Control<dfLabel>("LoanPopupLabel", bank.loanPopup.gameObject);
		Buttons(window, Keypad);
		Buttons(window, "RepayButton", "RepayAllButton", "LoanButton", "ExitButton", "CancelButton");
	}

	static void Inventory(GameObject player) {
		GameObject window = Host.Make("InventoryWindow", player, false);
		// The inventory window, like the bank, carries its own script and has no wrapper.
		Host.Add<Inventory_Screen_Code>(window).mainPlayer = player;
		Host.Add<OpenInventory>(player).inventoryWindow = window;
		Buttons(window, "ExitButton", "MapButton");
	}

	/// <summary>The news radio sits on the bottom HUD bar, so it shows in towns only.</summary>
	static void News(GameObject player, MainPlayer mp) {
		GameObject radio = Host.Make("NewsRadio", mp.bottomHUDBar);
		// The radio is not made with false, so it is active along with the bar, while its flasher
		// sprite starts hidden.
		NewsRadioManager news = Host.Add<NewsRadioManager>(radio);
		Host.Add<OpenBreakingNews>(player).breakingNewsPopup = radio;
		news.mainPlayer = player;
		news.lightFlasher = Host.Control<dfSprite>("lightFlasher", radio);
		news.lightFlasher.IsVisible = false;
		// The flash loops until the radio is raised.
		news.lightFlasherTween = Host.Make("lightFlasherTween", radio).AddComponent<dfTweenFloat>();
		news.lightFlasherTween.Length = float.PositiveInfinity;
		Buttons(radio, "ShowHideButton");
	}

	/// <summary>
	/// Makes one dfButton per name under the parent, in the given order; an empty list makes none,
	/// as LoanPopup's call shows.
	/// </summary>
	static void Buttons(GameObject parent, params string[] names) {
		foreach (string name in names) {
			Host.Control<dfButton>(name, parent);
		}
	}

	/// <summary>A hidden panel with its buttons.</summary>
	static dfPanel Popup(string name, GameObject parent, params string[] buttons) {
		dfPanel panel = Host.Control<dfPanel>(name, parent);
		panel.IsVisible = false;
		Buttons(panel.gameObject, buttons);
		return panel;
	}

	/// <summary>
	/// Type.GetField(string) finds only public fields, so a non-public or misspelt name gives null
	/// and SetValue then throws; the value must also fit the field's type.
	/// </summary>
	static void Set(object target, string field, object value) {
		target.GetType().GetField(field).SetValue(target, value);
	}
}
