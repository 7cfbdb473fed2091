/*
 * Runs a buy/sell card for one market item. Quantities are typed as digits, through on-screen
 * buttons or number keys, into quantityAmountLabel. The Buy and Sell buttons parse that text and
 * move units and cash between the MainPlayer component and the Market_Handler on marketWindow.
 * itemName, itemPrice, playerTrunkAmount and marketInventoryAmount are public and describe the
 * shown item; this class only adjusts the two counts after trades. Update displays them each frame
 * alongside live cash and trunk space, and refusals appear through AlertPopupManager messages.
 */
using UnityEngine;

public class ItemCardPopupManager : MonoBehaviour 
{
	public GameObject mainPlayer;
	public GameObject marketWindow;
	public dfSprite cardItemIcon;
	public dfLabel cardItemInventoryAmount;
	public dfLabel cardItemStockAmount;
	public dfLabel playerCashLabel;
	public dfLabel quantityAmountLabel;
	public dfLabel trunkSpaceLabel;
	public dfLabel itemPriceLabel;
	/// <summary>
	/// Re-parsed from the label on every Buy or Sell press, so it carries nothing from one trade to
	/// the next.
	/// </summary>
	private int playerInputAmount;
	public dfTweenVector3 closePopupTween;
	/// <summary>
	/// Card-local counts of this item held by the player and by the market. Trades adjust them
	/// together with the real MainPlayer and Market_Handler values so the labels in Update stay
	/// current.
	/// </summary>
	public int playerTrunkAmount;
	public int marketInventoryAmount;
	public int itemPrice;
	/// <summary>
	/// Selects the branch in both trade switches; the accepted values are the lowercase names
	/// "gas", "food", "water", "gun", "ammo", "vice", "lux" and "med".
	/// </summary>
	public string itemName;
	public GameObject alertPopup;
	public AudioClip buttonBeep;
	// Use this for initialization
	void Start () 
	{
		// Clearing here and on every level load keeps a quantity typed earlier from carrying into
		// a new scene.
		quantityAmountLabel.Text = string.Empty;
	}

	void OnLevelWasLoaded()
	{
		quantityAmountLabel.Text = string.Empty;
	}

	void OnEnable()
	{

	}

	public void OnClick(dfControl control, dfMouseEventArgs mouseEventArgs)
	{
		if(control.name == "BuyButton")
		{
			//Take quantity out of the market, remove the money from the players total,
			//update the price of the item bought if marketvariable is established
			mainPlayer.GetComponent<MainPlayer>().getInventoryTotal(); //gets players inventory total
			// The label only ever receives digits from this class, so the only parse failures are
			// an empty label, which throws FormatException, or a number too large for int, which
			// throws OverflowException.
			playerInputAmount = int.Parse(quantityAmountLabel.Text);
			//Does the market have enough items for the player to buy?
			if(playerInputAmount <= marketInventoryAmount)
			{
				// Example: buying 5 with 12 of 20 trunk space used gives 17, which fits; buying 9
				// would give 21 and is refused.
				int playerBuyingInventoryTotal = playerInputAmount + mainPlayer.GetComponent<MainPlayer>().cars.trunkSpaceUsed;
				//Does he player have enough trunkspace to buy this packet?
				if(playerBuyingInventoryTotal <= mainPlayer.GetComponent<MainPlayer>().cars.trunkSpace)
				{
					// Example: 5 units at $8 cost $40, and the purchase goes through only if cash
					// is at least 40.
					int totalPrice = playerInputAmount * itemPrice;
					//Does the player have the money to buy these items?
					if(totalPrice <= mainPlayer.GetComponent<MainPlayer>().cash)
					{
						//Good job you bought some shit!
						mainPlayer.GetComponent<MainPlayer>().cash -= totalPrice;
						// The card counters move with the real stores, so the "X" labels show the
						// new amounts without the card being reopened.
						playerTrunkAmount += playerInputAmount;
						marketInventoryAmount -= playerInputAmount;
						mainPlayer.GetComponent<MainPlayer>().playBagSound();
						//run a switch statement depending on the itemName stored to change the correct item in the market
						//scene.
						switch(itemName)
						{
						case "gas":
							marketWindow.GetComponent<Market_Handler>().gasAmount -= playerInputAmount;
							mainPlayer.GetComponent<MainPlayer>().invGas += playerInputAmount;
							// The bought-for price is overwritten with this purchase's unit price,
							// not averaged with earlier buys; the inventory screen displays this
							// value.
							mainPlayer.GetComponent<MainPlayer>().invBoughtFor.gasAmount = itemPrice;
							break;
						case "food":
							marketWindow.GetComponent<Market_Handler>().foodAmount -= playerInputAmount;
							mainPlayer.GetComponent<MainPlayer>().invFood += playerInputAmount;
							mainPlayer.GetComponent<MainPlayer>().invBoughtFor.foodAmount = itemPrice;
							break;
						case "water":
							marketWindow.GetComponent<Market_Handler>().waterAmount -= playerInputAmount;
							mainPlayer.GetComponent<MainPlayer>().invWater += playerInputAmount;
							mainPlayer.GetComponent<MainPlayer>().invBoughtFor.waterAmount = itemPrice;
							break;
						case "gun":
							marketWindow.GetComponent<Market_Handler>().weaponsAmount -= playerInputAmount;
							mainPlayer.GetComponent<MainPlayer>().invWeapons += playerInputAmount;
							mainPlayer.GetComponent<MainPlayer>().invBoughtFor.gunsAmount = itemPrice;
							break;
						case "ammo":
							marketWindow.GetComponent<Market_Handler>().ammoAmount -= playerInputAmount;
							mainPlayer.GetComponent<MainPlayer>().invAmmo += playerInputAmount;
							mainPlayer.GetComponent<MainPlayer>().invBoughtFor.ammoAmount = itemPrice;
							break;
						case "vice":
							marketWindow.GetComponent<Market_Handler>().vicesAmount -= playerInputAmount;
							mainPlayer.GetComponent<MainPlayer>().invVices += playerInputAmount;
							mainPlayer.GetComponent<MainPlayer>().invBoughtFor.vicesAmount = itemPrice;
							break;
						case "lux":
							marketWindow.GetComponent<Market_Handler>().luxAmount -= playerInputAmount;
							mainPlayer.GetComponent<MainPlayer>().invLux += playerInputAmount;
							mainPlayer.GetComponent<MainPlayer>().invBoughtFor.luxAmount = itemPrice;
							break;
						case "med":
							marketWindow.GetComponent<Market_Handler>().medsAmount -= playerInputAmount;
							mainPlayer.GetComponent<MainPlayer>().invMeds += playerInputAmount;
							mainPlayer.GetComponent<MainPlayer>().invBoughtFor.medsAmount = itemPrice;
							break;
						}
						// After a successful buy, the quantity is cleared, the inventory total is
						// recomputed so trunk use reflects the new load, and the market's amounts
						// are saved.
						quantityAmountLabel.Text = string.Empty;
						mainPlayer.GetComponent<MainPlayer>().getInventoryTotal();
						marketWindow.GetComponent<Market_Handler>().saveItemAmounts();
					}
					else
					{
						// A refused trade keeps the typed quantity in the label so it can be
						// corrected and retried.
						alertPopup.GetComponent<AlertPopupManager>().displayMessage("You do not have enough money!", "Okay", 0);
					}
				}
				else
				{
					alertPopup.GetComponent<AlertPopupManager>().displayMessage("You do not have enough room to carry all of that!", "Okay", 0);
				}
			}
			else
			{
				alertPopup.GetComponent<AlertPopupManager>().displayMessage("The market does not have that many!", "Okay", 0);
			}
		}

		if(control.name == "SellButton")
		{
			//Add quantity to the market, add the money to the players cash total
			//update the price of the item sold if marketvariable is established
			playerInputAmount = int.Parse(quantityAmountLabel.Text);
			switch(itemName)
			{
			case "gas":
				//Do they have that many to sell?
				if (playerInputAmount <= mainPlayer.GetComponent<MainPlayer>().invGas)
				{
					// Sales pay the same itemPrice per unit that buying costs, e.g. selling 3 at
					// $8 adds $24.
					int totalPrice = playerInputAmount * itemPrice;
					mainPlayer.GetComponent<MainPlayer>().cash += totalPrice;
					mainPlayer.GetComponent<MainPlayer>().playBuySound();
					mainPlayer.GetComponent<MainPlayer>().invGas -= playerInputAmount;
					marketWindow.GetComponent<Market_Handler>().gasAmount += playerInputAmount;
					playerTrunkAmount -= playerInputAmount;
					marketInventoryAmount += playerInputAmount;
					// Only a successful sale clears the label; a refused sale keeps the quantity.
					quantityAmountLabel.Text = string.Empty;
				}
				else
				{
					alertPopup.GetComponent<AlertPopupManager>().displayMessage("You do not have that many to sell!", "Okay", 0);
				}
				break;
			case "food":
				if (playerInputAmount <= mainPlayer.GetComponent<MainPlayer>().invFood)
				{
					int totalPrice = playerInputAmount * itemPrice;
					mainPlayer.GetComponent<MainPlayer>().cash += totalPrice;
					mainPlayer.GetComponent<MainPlayer>().playBuySound();
					mainPlayer.GetComponent<MainPlayer>().invFood -= playerInputAmount;
					marketWindow.GetComponent<Market_Handler>().foodAmount += playerInputAmount;
					playerTrunkAmount -= playerInputAmount;
					marketInventoryAmount += playerInputAmount;
					quantityAmountLabel.Text = string.Empty;
				}
				else
				{
					alertPopup.GetComponent<AlertPopupManager>().displayMessage("You do not have that many to sell!", "Okay", 0);
				}			
				break;
			case "water":
				if (playerInputAmount <= mainPlayer.GetComponent<MainPlayer>().invWater)
				{
					int totalPrice = playerInputAmount * itemPrice;
					mainPlayer.GetComponent<MainPlayer>().cash += totalPrice;
					mainPlayer.GetComponent<MainPlayer>().playBuySound();
					mainPlayer.GetComponent<MainPlayer>().invWater -= playerInputAmount;
					marketWindow.GetComponent<Market_Handler>().waterAmount += playerInputAmount;
					playerTrunkAmount -= playerInputAmount;
					marketInventoryAmount += playerInputAmount;
					quantityAmountLabel.Text = string.Empty;
				}
				else
				{
					alertPopup.GetComponent<AlertPopupManager>().displayMessage("You do not have that many to sell!", "Okay", 0);
				}
				break;
			case "gun":
				if (playerInputAmount <= mainPlayer.GetComponent<MainPlayer>().invWeapons)
				{
					int totalPrice = playerInputAmount * itemPrice;
					mainPlayer.GetComponent<MainPlayer>().cash += totalPrice;
					mainPlayer.GetComponent<MainPlayer>().playBuySound();
					mainPlayer.GetComponent<MainPlayer>().invWeapons -= playerInputAmount;
					marketWindow.GetComponent<Market_Handler>().weaponsAmount += playerInputAmount;
					playerTrunkAmount -= playerInputAmount;
					marketInventoryAmount += playerInputAmount;
					quantityAmountLabel.Text = string.Empty;
				}
				else
				{
					alertPopup.GetComponent<AlertPopupManager>().displayMessage("You do not have that many to sell!", "Okay", 0);
				}
				break;
			case "ammo":
				if (playerInputAmount <= mainPlayer.GetComponent<MainPlayer>().invAmmo)
				{
					int totalPrice = playerInputAmount * itemPrice;
					mainPlayer.GetComponent<MainPlayer>().cash += totalPrice;
					mainPlayer.GetComponent<MainPlayer>().playBuySound();
					mainPlayer.GetComponent<MainPlayer>().invAmmo -= playerInputAmount;
					marketWindow.GetComponent<Market_Handler>().ammoAmount += playerInputAmount;
					playerTrunkAmount -= playerInputAmount;
					marketInventoryAmount += playerInputAmount;
					quantityAmountLabel.Text = string.Empty;
				}
				else
				{
					alertPopup.GetComponent<AlertPopupManager>().displayMessage("You do not have that many to sell!", "Okay", 0);
				}
				break;
			case "vice":
				if (playerInputAmount <= mainPlayer.GetComponent<MainPlayer>().invVices)
				{
					int totalPrice = playerInputAmount * itemPrice;
					mainPlayer.GetComponent<MainPlayer>().cash += totalPrice;
					mainPlayer.GetComponent<MainPlayer>().playBuySound();
					mainPlayer.GetComponent<MainPlayer>().invVices -= playerInputAmount;
					marketWindow.GetComponent<Market_Handler>().vicesAmount += playerInputAmount;
					playerTrunkAmount -= playerInputAmount;
					marketInventoryAmount += playerInputAmount;
					quantityAmountLabel.Text = string.Empty;
				}
				else
				{
					alertPopup.GetComponent<AlertPopupManager>().displayMessage("You do not have that many to sell!", "Okay", 0);
				}
				break;
			case "lux":
				if (playerInputAmount <= mainPlayer.GetComponent<MainPlayer>().invLux)
				{
					int totalPrice = playerInputAmount * itemPrice;
					mainPlayer.GetComponent<MainPlayer>().cash += totalPrice;
					mainPlayer.GetComponent<MainPlayer>().playBuySound();
					mainPlayer.GetComponent<MainPlayer>().invLux -= playerInputAmount;
					marketWindow.GetComponent<Market_Handler>().luxAmount += playerInputAmount;
					playerTrunkAmount -= playerInputAmount;
					marketInventoryAmount += playerInputAmount;
					quantityAmountLabel.Text = string.Empty;
				}
				else
				{
					alertPopup.GetComponent<AlertPopupManager>().displayMessage("You do not have that many to sell!", "Okay", 0);
				}
				break;
			case "med":
				if (playerInputAmount <= mainPlayer.GetComponent<MainPlayer>().invMeds)
				{
					int totalPrice = playerInputAmount * itemPrice;
					mainPlayer.GetComponent<MainPlayer>().cash += totalPrice;
					mainPlayer.GetComponent<MainPlayer>().playBuySound();
					mainPlayer.GetComponent<MainPlayer>().invMeds -= playerInputAmount;
					marketWindow.GetComponent<Market_Handler>().medsAmount += playerInputAmount;
					playerTrunkAmount -= playerInputAmount;
					marketInventoryAmount += playerInputAmount;
					quantityAmountLabel.Text = string.Empty;
				}
				else
				{
					alertPopup.GetComponent<AlertPopupManager>().displayMessage("You do not have that many to sell!", "Okay", 0);
				}
				break;
				
			}
			// Unlike Buy, these two calls run after every Sell press, whether or not the sale went
			// through.
			mainPlayer.GetComponent<MainPlayer>().getInventoryTotal();
			marketWindow.GetComponent<Market_Handler>().saveItemAmounts();
		}

		if(control.name == "CancelButton")
		{
			quantityAmountLabel.Text = string.Empty;
			// Cancel clears the quantity, pops the top entry of the GUI manager's modal stack and
			// hides this panel.
			dfGUIManager.PopModal ();
			gameObject.GetComponent<dfPanel>().IsVisible = false;
		}
		if(control.name == "ClearButton")
		{
			quantityAmountLabel.Text = string.Empty;
			// Button beeps set the volume to 0.15 first. Keyboard beeps do not set it and play at
			// whatever volume was last set.
			audio.volume = 0.15f;
			audio.PlayOneShot(buttonBeep);
		}
		if(control.name == "0Button")
		{
			// Digits append to the text, so pressing 1 then 2 gives "12", not 2.
			quantityAmountLabel.Text += "0";
			audio.volume = 0.15f;
			audio.PlayOneShot(buttonBeep);
		}
		if(control.name == "1Button")
		{
			quantityAmountLabel.Text += "1";
			audio.volume = 0.15f;
			audio.PlayOneShot(buttonBeep);
		}
		if(control.name == "2Button")
		{
			quantityAmountLabel.Text += "2";
			audio.volume = 0.15f;
			audio.PlayOneShot(buttonBeep);
		}
		if(control.name == "3Button")
		{
			quantityAmountLabel.Text += "3";
			audio.volume = 0.15f;
			audio.PlayOneShot(buttonBeep);
		}
		if(control.name == "4Button")
		{
			quantityAmountLabel.Text += "4";
			audio.volume = 0.15f;
			audio.PlayOneShot(buttonBeep);
		}
		if(control.name == "5Button")
		{
			quantityAmountLabel.Text += "5";
			audio.volume = 0.15f;
			audio.PlayOneShot(buttonBeep);
		}
		if(control.name == "6Button")
		{
			quantityAmountLabel.Text += "6";
			audio.volume = 0.15f;
			audio.PlayOneShot(buttonBeep);
		}
		if(control.name == "7Button")
		{
			quantityAmountLabel.Text += "7";
			audio.volume = 0.15f;
			audio.PlayOneShot(buttonBeep);
		}
		if(control.name == "8Button")
		{
			quantityAmountLabel.Text += "8";
			audio.volume = 0.15f;
			audio.PlayOneShot(buttonBeep);
		}
		if(control.name == "9Button")
		{
			quantityAmountLabel.Text += "9";
			audio.volume = 0.15f;
			audio.PlayOneShot(buttonBeep);
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		//constantly updated labels
		playerCashLabel.Text = "$" + mainPlayer.GetComponent<MainPlayer>().cash.ToString();
		// The "X" prefix gives labels such as "X 14" for the card-local counts.
		cardItemInventoryAmount.Text = "X " + playerTrunkAmount.ToString();
		cardItemStockAmount.Text = "X " + marketInventoryAmount.ToString();
		itemPriceLabel.Text = "$" + itemPrice.ToString();
		// Read straight from the cars object, so the label shows whatever trunkSpaceUsed held
		// after the last getInventoryTotal call.
		trunkSpaceLabel.Text = mainPlayer.GetComponent<MainPlayer>().cars.trunkSpaceUsed + " / " + mainPlayer.GetComponent<MainPlayer>().cars.trunkSpace;
		// Keyboard entry is polled from Update, so typed digits are read only while this component
		// is enabled and its object is active.
		handleButtonPressesFromKeyboard();
	}

	void handleButtonPressesFromKeyboard()
	{
		// Backspace empties the whole quantity rather than removing the last digit.
		if(Input.GetKeyDown("backspace"))
		{
			quantityAmountLabel.Text = string.Empty;
			audio.PlayOneShot(buttonBeep);
		}
		// The names "0" to "9" are the top-row digit keys in Unity's key naming; keypad digits
		// have different names and are not read here.
		if(Input.GetKeyDown("0"))
		{
			quantityAmountLabel.Text += "0";
			audio.PlayOneShot(buttonBeep);
		}
		if(Input.GetKeyDown("1"))
		{
			quantityAmountLabel.Text += "1";
			audio.PlayOneShot(buttonBeep);
		}
		if(Input.GetKeyDown("2"))
		{
			quantityAmountLabel.Text += "2";
			audio.PlayOneShot(buttonBeep);
		}
		if(Input.GetKeyDown("3"))
		{
			quantityAmountLabel.Text += "3";
			audio.PlayOneShot(buttonBeep);
		}
		if(Input.GetKeyDown("4"))
		{
			quantityAmountLabel.Text += "4";
			audio.PlayOneShot(buttonBeep);
		}
		if(Input.GetKeyDown("5"))
		{
			quantityAmountLabel.Text += "5";
			audio.PlayOneShot(buttonBeep);
		}
		if(Input.GetKeyDown("6"))
		{
			quantityAmountLabel.Text += "6";
			audio.PlayOneShot(buttonBeep);
		}
		if(Input.GetKeyDown("7"))
		{
			quantityAmountLabel.Text += "7";
			audio.PlayOneShot(buttonBeep);
		}
		if(Input.GetKeyDown("8"))
		{
			quantityAmountLabel.Text += "8";
			audio.PlayOneShot(buttonBeep);
		}
		if(Input.GetKeyDown("9"))
		{
			quantityAmountLabel.Text += "9";
			audio.PlayOneShot(buttonBeep);
		}
	}
}
