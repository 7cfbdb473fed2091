/*
 * Mirrors the MainPlayer component's state onto an inventory panel. Each frame, Update copies
 * stock counts, purchase prices, cash, loan, day, trunk use and the health and armor bars into the
 * assigned labels, and picks a location sprite from the current zone. OnClick plays a tick, then
 * either hides the panel, restores the player HUD and re-enables camera panning, or hides the
 * panel and loads the Map scene. mainPlayer is dereferenced every frame, so it must be assigned
 * before the first Update.
 */
using UnityEngine;

public class Inventory_Screen_Code : MonoBehaviour 
{
	public dfLabel foodText;
	public dfLabel waterText;
	public dfLabel ammoText;
	public dfLabel weaponsText;
	public dfLabel luxoriesText;
	public dfLabel vicesText;
	public dfLabel medsText;
	public dfLabel gasText;
	public dfLabel peopleText;
	public dfLabel carSeatText;
	public GameObject mainPlayer;
	public dfLabel boughtPriceAmmo;
	public dfLabel boughtPriceMeds;
	public dfLabel boughtPriceGuns;
	public dfLabel boughtPriceLux;
	public dfLabel boughtPriceGas;
	public dfLabel boughtPriceVices;
	public dfLabel boughtPriceWater;
	public dfLabel boughtPriceFood;
	public dfLabel attackAmount;
	public dfLabel armorAmount;
	public dfLabel dayNumberLabel;
	public dfLabel playerCashLabel;
	public dfLabel loanAmountLabel;
	public dfLabel trunkSpaceLabel;
	public dfSprite currentLocationImage;

	public dfProgressBar healthProgressBar;
	public dfProgressBar armorProgressBar;

	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Only the zone IDs listed below change the sprite. A null or unlisted zone leaves
		// whatever sprite was set last, since there is no default case.
		string currentZoneID = mainPlayer.GetComponent<MainPlayer>().currentZone;
		if (currentZoneID != null)
		{
			// Zone IDs carry a "3D" suffix that the sprite names drop, e.g. "EHickory3D" shows the
			// "EastHickory" sprite.
			switch (currentZoneID)
			{
			case "AnthemCity3D":
				currentLocationImage.SpriteName = "AnthemCity";
				break;
			case "CoalHollow3D":
				currentLocationImage.SpriteName = "CoalHollow";
				break;
			case "DenboCounty3D":
				currentLocationImage.SpriteName = "DenboCounty";
				break;
			case "DukesPoint3D":
				currentLocationImage.SpriteName = "DukesPoint";
				break;
			case "EHickory3D":
				currentLocationImage.SpriteName = "EastHickory";
				break;
			case "EvansCity3D":
				currentLocationImage.SpriteName = "EvansCity";
				break;
			case "WHickory3D":
				currentLocationImage.SpriteName = "WestHickory";
				break;
			
			}
		}
		// These labels are rewritten every frame rather than on change, so they follow purchases,
		// sales and damage made elsewhere without any notification.
		foodText.Text = mainPlayer.GetComponent<MainPlayer>().invFood.ToString();
		waterText.Text = mainPlayer.GetComponent<MainPlayer>().invWater.ToString();
		ammoText.Text = mainPlayer.GetComponent<MainPlayer>().invAmmo.ToString();
		weaponsText.Text = mainPlayer.GetComponent<MainPlayer>().invWeapons.ToString();
		luxoriesText.Text = mainPlayer.GetComponent<MainPlayer>().invLux.ToString();
		vicesText.Text = mainPlayer.GetComponent<MainPlayer>().invVices.ToString();
		medsText.Text = mainPlayer.GetComponent<MainPlayer>().invMeds.ToString();
		gasText.Text = mainPlayer.GetComponent<MainPlayer>().invGas.ToString();

		peopleText.Text = mainPlayer.GetComponent<MainPlayer>().cars.driversTotal.ToString();
		carSeatText.Text = mainPlayer.GetComponent<MainPlayer>().cars.carSeatsTotal.ToString();

		// Each price label shows the per-unit price stored at that item's latest purchase,
		// prefixed with a dollar sign.
		boughtPriceAmmo.Text = "$" + mainPlayer.GetComponent<MainPlayer>().invBoughtFor.ammoAmount.ToString();
		boughtPriceMeds.Text = "$" + mainPlayer.GetComponent<MainPlayer>().invBoughtFor.medsAmount.ToString();
		boughtPriceGuns.Text = "$" + mainPlayer.GetComponent<MainPlayer>().invBoughtFor.gunsAmount.ToString();
		boughtPriceLux.Text = "$" + mainPlayer.GetComponent<MainPlayer>().invBoughtFor.luxAmount.ToString();
		boughtPriceGas.Text = "$" + mainPlayer.GetComponent<MainPlayer>().invBoughtFor.gasAmount.ToString();
		boughtPriceVices.Text = "$" + mainPlayer.GetComponent<MainPlayer>().invBoughtFor.vicesAmount.ToString();
		boughtPriceWater.Text = "$" + mainPlayer.GetComponent<MainPlayer>().invBoughtFor.waterAmount.ToString();
		boughtPriceFood.Text = "$" + mainPlayer.GetComponent<MainPlayer>().invBoughtFor.foodAmount.ToString();
		// The attack figure shown is the clan total alone, not strength or guns.
		attackAmount.Text = mainPlayer.GetComponent<MainPlayer>().clanTotal.ToString();
		armorAmount.Text = mainPlayer.GetComponent<MainPlayer>().armor.ToString();
		dayNumberLabel.Text = mainPlayer.GetComponent<MainPlayer>().dayNumber.ToString();
		playerCashLabel.Text = "$" + mainPlayer.GetComponent<MainPlayer>().cash.ToString();
		loanAmountLabel.Text = "$" + mainPlayer.GetComponent<MainPlayer>().loanAmount.ToString();
		// Reads as used over capacity, e.g. "12 / 40".
		trunkSpaceLabel.Text = mainPlayer.GetComponent<MainPlayer>().cars.trunkSpaceUsed.ToString() + " / " + mainPlayer.GetComponent<MainPlayer>().cars.trunkSpace.ToString();
		// Both bars take their maxima from max_health and max_armor each frame, so a change in
		// capacity shows at once.
		healthProgressBar.MaxValue = mainPlayer.GetComponent<MainPlayer>().max_health;
		healthProgressBar.Value = mainPlayer.GetComponent<MainPlayer>().health;
		armorProgressBar.MaxValue = mainPlayer.GetComponent<MainPlayer>().max_armor;
		armorProgressBar.Value = mainPlayer.GetComponent<MainPlayer>().armor;
	}

	/// <summary>
	/// Every click plays the tick, including clicks on controls that match neither button name.
	/// </summary>
	public void OnClick(dfControl control, dfMouseEventArgs args)
	{
		mainPlayer.GetComponent<MainPlayer>().playTick();
		if(control.name == "ExitButton")
		{
			// The exit path restores the HUD and camera panning; the Map path does neither and
			// leaves the scene instead.
			gameObject.SetActive(false);
			mainPlayer.GetComponent<MainPlayer>().showHUD(true);
			Camera.main.GetComponent<PanCamera>().enabled = true;
		}
		if(control.name == "MapButton")
		{
			//close this window
			gameObject.SetActive(false);
			//go to the map
			Application.LoadLevelAsync("Map");
		}
	}
}
