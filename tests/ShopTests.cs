/*
 * Drives the town's shops on a new game: bank repayments, market trading and its per-zone roll,
 * the roadside detour market, the outpost and garage card shops, and the inventory window.
 * Random.seed is set right before a shop opens so its roll repeats. Refusals are checked by their
 * alert text and dismissed before the test goes on. Text reads only visible labels, so null stands
 * for a label that is hidden.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ShopTests {
	/// <summary>
	/// Starts a new game in Evans City and clicks SkipButton before handing back the player.
	/// </summary>
	static MainPlayer InTown() {
		MainPlayer mp = Play.NewGame();
		Play.Run("click SkipButton");
		return mp;
	}

	/// <summary>The text of the first shown label of that name, or null.</summary>
	static string Text(string name) {
		// Only visible labels count, so null means no label of that name is showing.
		dfLabel label = Engine.Objects.Where(go => go.name == name).Select(go => go.GetComponent<dfLabel>()).FirstOrDefault(l => l != null && l.IsVisible);
		return label == null ? null : label.Text;
	}

	/// <summary>Clears the entry and types the number on the keyboard.</summary>
	static void Type(int number) {
		Play.Run("key backspace");
		foreach (char digit in number.ToString()) {
			Play.Run("key " + digit);
		}
	}

	static void Select(string coverflow, string item) {
		dfCoverflow cards = Play.Find<dfCoverflow>(coverflow);
		// First throws if no card has that name; the select command takes the card's index.
		int index = Enumerable.Range(0, cards.length).First(i => cards.getControlAtIndex(i).name == item);
		Play.Run("select " + coverflow + " " + index);
	}

	/// <summary>Opens a shop with a roll that keeps every card.</summary>
	static void OpenShop(string button) {
		Random.seed = 1332;
		Play.Run("click " + button);
	}

	static void Refused(string message) {
		Assert.Equal(message, Text("AlertMessageLabel"));
		Play.Run("click AlertOkayButton");
	}

	[Fact]
	public void NewsEventFlashesTheLightAndTheRaisedRadioTicksTheMessage() {
		MainPlayer mp = InTown();
		// Day 4 and seed 0, set before arriving in Evans City, raise a news event about Coal
		// Hollow.
		mp.dayNumber = 4;
		Play.Run("click MapButton", "wait 1");
		Random.seed = 0;
		Play.Run("click EvansCityButton", "wait 3");
		NewsRadioManager radio = Play.Find<NewsRadioManager>("NewsRadio");
		Assert.True(mp.eventData.isAlertActive);
		Assert.True(radio.lightFlasher.IsVisible);
		Assert.Equal("Coal Hollow", Text("areaNameLabel"));
		Assert.Equal("", Text("breakingNewsLabel"));
		// Raising the radio stops the light flashing and starts the message tween; lowering it
		// pauses the tween.
		Play.Run("click ShowHideButton");
		Assert.False(radio.lightFlasher.IsVisible);
		Assert.Contains("Coal Hollow", Text("breakingNewsLabel"));
		Assert.True(radio.breakingNewsTween.IsPlaying);
		Play.Run("click ShowHideButton");
		Assert.True(radio.breakingNewsTween.IsPaused);
	}

	[Fact]
	public void BankRepaysTheTypedAmountAndExitRestoresTheTown() {
		MainPlayer mp = InTown();
		Play.Run("click BankButton");
		Assert.False(mp.HUDToolbar.activeInHierarchy);
		Assert.False(Camera.main.GetComponent<PanCamera>().enabled);
		// 5Button, then 0 and 0 on the keyboard, enter 500; repaying it takes the loan from 2200
		// to 1700 and the cash from 2000 to 1500, and clears the entry.
		Play.Run("click 5Button", "key 0", "key 0");
		Assert.Equal("500", Text("quantityAmountLabel"));
		Play.Run("click RepayButton");
		Assert.Equal(new[] { 1700, 1500 }, new[] { mp.loanAmount, mp.cash });
		Assert.Equal("$1700", Text("loanAmountTextMesh"));
		Assert.Equal("", Text("quantityAmountLabel"));
		mp.cash = 2000;
		// 1800 is more than the 1700 owed: only 1700 is taken, leaving a loan of 0 and cash of
		// 300.
		Type(1800);
		Play.Run("click RepayButton");
		Assert.Equal(new[] { 0, 300 }, new[] { mp.loanAmount, mp.cash });
		Play.Run("click LoanButton");
		Assert.True(Play.Find<dfPanel>("LoanPopup").IsVisible);
		Play.Run("click ExitButton");
		Assert.Null(GameObject.Find("BankWindow"));
		Assert.True(mp.HUDToolbar.activeInHierarchy);
		Assert.True(Camera.main.GetComponent<PanCamera>().enabled);
	}

	[Fact]
	public void BankRefusesWhatTheCashCannotCoverAndRepaysOnlyAnOpenLoan() {
		MainPlayer mp = InTown();
		Play.Run("click BankButton", "click RepayButton");
		Assert.Null(Text("AlertMessageLabel"));
		Play.Run("key 3", "click ClearButton");
		Assert.Equal("", Text("quantityAmountLabel"));
		// 2001 is one more than the 2000 cash; the refusal keeps the entry.
		Type(2001);
		Play.Run("click RepayButton");
		Refused("You do not have enough money!");
		Assert.Equal("2001", Text("quantityAmountLabel"));
		// Repaying all needs 2200, more than the 2000 held.
		Play.Run("click RepayAllButton");
		Refused("You do not have enough money!");
		Assert.Equal(new[] { 2200, 2000 }, new[] { mp.loanAmount, mp.cash });
		mp.cash = 3000;
		// With 3000, repaying all takes 2200, leaves 800 and marks the loan paid.
		Play.Run("wait 0.1", "click RepayAllButton");
		Assert.Equal(new[] { 0, 800 }, new[] { mp.loanAmount, mp.cash });
		Assert.True(mp.isLoanPaid);
		Play.Run("click RepayButton");
		Refused("You have no loan!");
		Play.Run("click RepayAllButton");
		Refused("You have no loan!");
		Assert.Equal(800, mp.cash);
	}

	[Fact]
	public void MarketRollsOncePerZoneAndTradesThroughTheItemCard() {
		MainPlayer mp = InTown();
		Random.seed = 1;
		Play.Run("click MarketButton");
		Market_Handler market = Play.Find<Market_Handler>("MarketWindow2.0");
		Assert.True(market.marketHelpPopup.IsVisible);
		Play.Run("click MarketHelpNextButton");
		Assert.True(mp.hasBeenToMarket);
		Assert.Matches("Food[123]", market.itemButtons.foodPanel.BackgroundSprite);
		int price = market.foodPrice, stock = market.foodAmount;
		Assert.Equal("$" + price, Text("foodStockPrice"));

		// Buying 3 at price p gives 3 food, cash of 2000 - 3p and stock less 3; selling 1 back
		// pays p, leaving 2 food, 2000 - 2p and stock less 2.
		Play.Run("click FoodPanel", "click 3Button", "click BuyButton");
		Assert.Equal(new[] { 3, 2000 - 3 * price, stock - 3 }, new[] { mp.invFood, mp.cash, market.foodAmount });
		Assert.Equal("X " + (stock - 3), Text("cardItemStockAmount"));
		Play.Run("key 1", "click SellButton");
		Assert.Equal(new[] { 2, 2000 - 2 * price, stock - 2 }, new[] { mp.invFood, mp.cash, market.foodAmount });
		// The item card is still open, so ExitButton is blocked until Cancel closes it.
		Assert.Equal("ExitButton can't be clicked under the open popup", Play.Run("click ExitButton"));
		Play.Run("click CancelButton", "click ExitButton");
		Assert.True(mp.HUDToolbar.activeInHierarchy);
		Assert.True(Camera.main.GetComponent<PanCamera>().enabled);

		Play.Run("click MarketButton");
		// Reopening in the same zone keeps the rolled price and the stock, and the help popup
		// shows only on the first visit.
		Assert.Equal(new[] { price, stock - 2 }, new[] { market.foodPrice, market.foodAmount });
		Assert.False(market.marketHelpPopup.IsVisible);

		// The town reloads after the arcade and its market takes the stored stock.
		Play.Run("click ExitButton", "click ArcadeButton", "wait 1", "click ExitButton", "wait 1");
		Assert.Equal(stock - 2, market.foodAmount);
	}

	[Fact]
	public void ItemCardBuyChecksStockTrunkAndCashAndSellChecksTheCount() {
		MainPlayer mp = InTown();
		Random.seed = 1;
		Play.Run("click MarketButton", "click FoodPanel");
		Market_Handler market = Play.Find<Market_Handler>("MarketWindow2.0");
		int stock = market.foodAmount;
		Type(stock + 1);
		Play.Run("click BuyButton");
		Refused("The market does not have that many!");
		// 29 water plus 2 food is 31, over the 30 trunk space, so food and water share it.
		mp.invWater = 29;
		Type(2);
		Play.Run("click BuyButton");
		Refused("You do not have enough room to carry all of that!");
		mp.invWater = 0;
		// With 1 cash the 2 items cannot be paid for.
		mp.cash = 1;
		Play.Run("click BuyButton");
		Refused("You do not have enough money!");
		// The entry still reads 2, more than the 1 food held.
		mp.invFood = 1;
		Play.Run("click SellButton");
		Refused("You do not have that many to sell!");
		Assert.Equal(new[] { 1, 1, stock }, new[] { mp.invFood, mp.cash, market.foodAmount });

		mp.cash = 5000;
		Assert.False(market.foodSoldOut.IsVisible);
		// Buying the whole stock with 5000 cash empties the market and shows the sold-out mark.
		Type(stock);
		Play.Run("click BuyButton");
		Assert.Equal(new[] { stock + 1, 0 }, new[] { mp.invFood, market.foodAmount });
		Assert.True(market.foodSoldOut.IsVisible);
	}

	[Fact]
	public void RoadsideMarketUsesTheDetourPricesAndExitGoesOnTraveling() {
		MainPlayer mp = InTown();
		// Seed 16 makes the random scene offer a roadside market, which Yes opens.
		Random.seed = 16;
		Application.LoadLevel("RandomScene");
		Play.Run("wait 0.1", "click YesButton");
		Market_Handler market = Play.Find<Market_Handler>("MarketWindow2.0");
		Assert.NotNull(GameObject.Find("MarketWindow"));
		Assert.InRange(market.foodPrice, 20, 29);
		// Exiting this market goes on to Travel_Loader rather than back to a town, and clears
		// newMarketFromDetour.
		Play.Run("click ExitButton", "wait 0.1");
		Assert.Equal("Travel_Loader", Application.loadedLevelName);
		Assert.Null(GameObject.Find("MarketWindow"));
		Assert.False(mp.newMarketFromDetour);
	}

	[Fact]
	public void ShowPPPButtonTogglesThePriceLastPaid() {
		MainPlayer mp = InTown();
		Random.seed = 1;
		// One food is bought so the price last paid is known; water, never bought, shows $0.
		Play.Run("click MarketButton", "click FoodPanel", "key 1", "click BuyButton", "click CancelButton");
		int price = Play.Find<Market_Handler>("MarketWindow2.0").foodPrice;
		Assert.Null(Text("foodPPPLabel"));
		Play.Run("click ShowPPPButton");
		Assert.Equal("$" + price, Text("foodPPPLabel"));
		Assert.Equal("$0", Text("waterPPPLabel"));
		Assert.Equal("PPPPressed", Play.Find<dfButton>("ShowPPPButton").BackgroundSprite);
		Play.Run("click ShowPPPButton");
		Assert.Null(Text("foodPPPLabel"));
	}

	[Fact]
	public void OutpostSellsTheSelectedCardAndTrashedCardsComeBackAfterATrip() {
		MainPlayer mp = InTown();
		OpenShop("OutpostButton");
		Assert.True(Play.Find<Outpost_Manager2>("Outpost2.0").outpostHelpPopup.IsVisible);
		Play.Run("click OutpostHelpNextButton");
		Assert.True(mp.hasBeenToOutpost);
		Select("CardCoverFlow", "LeatherJacket");
		Assert.Equal("Leather Jacket", Text("cardNameLabel"));
		Assert.Equal("+25", Text("cardArmorBonus"));
		// The price label reads $ followed by a number, and that number is the price kept in
		// outpostSave.
		int price = int.Parse(Text("cardPriceLabel").Substring(1));
		Assert.Equal(price, mp.outpostSave.armor01_Price);
		Play.Run("click BuyButton");
		Assert.Equal("Leather Jacket", Text("buyPopupItemName"));
		Play.Run("click YesButton");
		Assert.Equal(new[] { 25, 2000 - price }, new[] { mp.armor, mp.cash });
		Assert.Equal(8, Play.Find<dfCoverflow>("CardCoverFlow").length);
		Play.Run("click ExitButton");
		Assert.True(mp.HUDToolbar.activeInHierarchy);

		Play.Run("click MapButton", "wait 1", "click DukesPointButton");
		// After a trip to Dukes Point the outpost there is new and holds all 9 cards again.
		Assert.Equal(9, mp.coverFlowPanel.Controls.Count);
		Assert.True(mp.isNewZoneOutpost);

		// A new game after a death starts with the whole outpost again.
		Play.Run("wait 3");
		OpenShop("OutpostButton");
		// Buying the first card leaves 8 before the death.
		Play.Run("click BuyButton", "click YesButton", "click ExitButton");
		Assert.Equal(8, mp.coverFlowPanel.Controls.Count);
		mp.health = 0;
		Play.Run("send Player checkPlayerDead", "wait 0.1", "click TapToContinueButton", "wait 2", "click NewGameButton", "wait 3", "click SkipButton");
		OpenShop("OutpostButton");
		Assert.Equal(9, Play.Find<dfCoverflow>("CardCoverFlow").length);
	}

	[Fact]
	public void OutpostCapsArmorRefusesFullHealthAndNeedsASeatForASurvivor() {
		MainPlayer mp = InTown();
		OpenShop("OutpostButton");
		mp.armor = 80;
		Select("CardCoverFlow", "ArmoredVest");
		Play.Run("click BuyButton", "click YesButton");
		Assert.Equal(100, mp.armor);
		Select("CardCoverFlow", "FirstAidKit");
		Play.Run("click BuyButton", "click YesButton");
		Refused("You are already at full health!");
		mp.health = 50;
		// A first aid kit takes 50 health to 75; the medic kit, paid from 5000 cash, takes it to
		// 100.
		Play.Run("click BuyButton", "click YesButton");
		Assert.Equal(75, mp.health);
		mp.cash = 5000;
		Select("CardCoverFlow", "MedicKit");
		Play.Run("click BuyButton", "click YesButton");
		Assert.Equal(100, mp.health);

		Select("CardCoverFlow", "Survivor");
		// A survivor adds a gun, a driver and a used seat: 1 gun, 3 drivers and 2 of the 2 seats
		// taken.
		Play.Run("click BuyButton", "click YesButton");
		Assert.Equal(new[] { 1, 3, 2 }, new[] { mp.clanGuns, mp.cars.driversTotal, mp.cars.carSeatsUsed });
		Select("CardCoverFlow", "PoliceOfficer");
		// With both seats taken the officer is refused; given a third seat, 10 cash is not enough,
		// and guns and cash stay unchanged.
		Play.Run("click BuyButton", "click YesButton");
		Refused("You do not have enough seats. You need to buy another car to carry this person!");
		mp.cars.carSeatsTotal = 3;
		mp.cash = 10;
		Play.Run("click BuyButton", "click YesButton");
		Refused("You do not have enough cash to buy that.");
		Assert.Equal(new[] { 1, 10 }, new[] { mp.clanGuns, mp.cash });
	}

	[Fact]
	public void GarageSellsTheSelectedCarIntoTheGarageListAndSaves() {
		MainPlayer mp = InTown();
		OpenShop("GarageButton");
		Assert.True(Play.Find<GarageManager>("GarageWindow2.0").garageHelpPopup.IsVisible);
		Play.Run("click GarageHelpNextButton");
		Assert.True(mp.hasBeenToGarage);
		Select("CarCoverFlow", "NomadPanel");
		Assert.Equal("The Nomad", Text("carNameLabel"));
		Assert.Equal("20", Text("carTrunkSpaceLabel"));
		int price = int.Parse(Text("carPriceLabel").Substring(1));
		mp.cash = 5000;
		// Buying the Nomad takes 30 trunk space to 50 and seats from 2 to 6, sets driversUsed to
		// 2, and stores the new trunk space in PlayerPrefs at once.
		Play.Run("click BuyButton", "click YesButton");
		Assert.Equal(new[] { 5000 - price, 50, 6, 2 }, new[] { mp.cash, mp.cars.trunkSpace, mp.cars.carSeatsTotal, mp.cars.driversUsed });
		Assert.Equal(new[] { "The Nomad" }, mp.cars.garage);
		Assert.Equal(50, PlayerPrefs.GetInt("player_trunkSpace"));
		Assert.Equal(5, Play.Find<dfCoverflow>("CarCoverFlow").length);
		Play.Run("click ExitButton");
		Assert.True(mp.HUDToolbar.activeInHierarchy);
	}

	[Fact]
	public void GarageNeedsCashAndAFreeDriver() {
		MainPlayer mp = InTown();
		OpenShop("GarageButton");
		mp.cash = 100;
		// 100 cash is not enough for the first car; the buy popup stays open after Okay, so Yes
		// can be clicked again.
		Play.Run("click BuyButton", "click YesButton");
		Refused("You do not have enough cash to buy that.");
		mp.cash = 99999;
		// With driversUsed at 2 the car is refused for want of a driver, and trunk, cash and
		// garage stay as they were.
		mp.cars.driversUsed = 2;
		Play.Run("click YesButton");
		Refused("You do not have enough people to drive this car, grab another person first!");
		Assert.Equal(new[] { 30, 99999 }, new[] { mp.cars.trunkSpace, mp.cash });
		Assert.Empty(mp.cars.garage);
	}

	[Fact]
	public void InventoryMatchesThePlayerAndLeavesForTheTownOrTheMap() {
		MainPlayer mp = InTown();
		Random.seed = 1;
		// Four food are bought before the inventory opens, so its labels read 4, $2000 - 4p and 4
		// / 30 trunk space.
		Play.Run("click MarketButton", "click FoodPanel", "key 4", "click BuyButton", "click CancelButton", "click ExitButton");
		int price = Play.Find<Market_Handler>("MarketWindow2.0").foodPrice;
		mp.health = 60;
		Play.Run("click InventoryButton");
		Assert.False(mp.HUDToolbar.activeInHierarchy);
		string[] labels = { "foodText", "boughtPriceFood", "dayNumberLabel", "playerCashLabel", "loanAmountLabel", "trunkSpaceLabel", "peopleText" };
		string[] expected = { "4", "$" + price, "1", "$" + (2000 - 4 * price), "$2200", "4 / 30", "2" };
		Assert.Equal(expected, labels.Select(Text));
		Assert.Equal(60, Play.Find<dfProgressBar>("healthProgressBar").Value);
		Assert.Equal("EvansCity", Play.Find<dfSprite>("currentLocationImage").SpriteName);
		Play.Run("click ExitButton");
		Assert.Null(GameObject.Find("InventoryWindow"));
		Assert.True(mp.HUDToolbar.activeInHierarchy);
		Play.Run("click InventoryButton", "click MapButton", "wait 0.1");
		Assert.Equal("Map", Application.loadedLevelName);
	}
}
