/*
 * Toggles the market's previous-price overlay: each click on the control named ShowPPPButton flips
 * a private flag, swaps the button's background sprite and sets all eight goods sprites visible or
 * hidden to match. Each label is refilled with a dollar sign and the matching field of
 * MainPlayer.invBoughtFor on mainPlayer. Start and Update are empty, so the labels only change on
 * a click.
 */
using UnityEngine;

public class ShowPreviousPurchasedPriceMarket : MonoBehaviour 
{

	public dfSprite gunsPPP; public dfLabel gunsPPPLabel;
	public dfSprite ammoPPP; public dfLabel ammoPPPLabel;
	public dfSprite gasPPP; public dfLabel gasPPPLabel;
	public dfSprite luxePPP; public dfLabel luxePPPLabel;
	public dfSprite foodPPP; public dfLabel foodPPPLabel;
	public dfSprite waterPPP; public dfLabel waterPPPLabel;
	public dfSprite medsPPP; public dfLabel medsPPPLabel;
	public dfSprite vicesPPP; public dfLabel vicesPPPLabel;

	/// <summary>
	/// Starts false, so the first click shows the sprites and the second hides them.
	/// </summary>
	private bool showPPP;
	public GameObject mainPlayer;
	public dfButton showPPPButton;
	
	private void Start()
	{

	}
	
	public void OnClick(dfControl control, dfMouseEventArgs mouseEvent)
	{
		if (control.name == "ShowPPPButton")
		{
			showPPP =! showPPP;
			showPPPButton.BackgroundSprite = !showPPP ? "PPPNormal" : "PPPPressed";
					
			gunsPPP.IsVisible = showPPP;
			// Labels are refilled on hiding clicks too, so values are read at click time and not
			// kept live.
			gunsPPPLabel.Text = "$" + mainPlayer .GetComponent<MainPlayer>().invBoughtFor.gunsAmount;
					
			ammoPPP.IsVisible = showPPP;
			ammoPPPLabel.Text = "$" + mainPlayer .GetComponent<MainPlayer>().invBoughtFor.ammoAmount;
					
			gasPPP.IsVisible = showPPP;
			gasPPPLabel.Text = "$" + mainPlayer .GetComponent<MainPlayer>().invBoughtFor.gasAmount;
					
			luxePPP.IsVisible = showPPP;
			luxePPPLabel.Text = "$" + mainPlayer .GetComponent<MainPlayer>().invBoughtFor.luxAmount;
					
			foodPPP.IsVisible = showPPP;
			foodPPPLabel.Text = "$" + mainPlayer .GetComponent<MainPlayer>().invBoughtFor.foodAmount;
					
			waterPPP.IsVisible = showPPP;
			waterPPPLabel.Text = "$" + mainPlayer .GetComponent<MainPlayer>().invBoughtFor.waterAmount;
					
			medsPPP.IsVisible = showPPP;
			medsPPPLabel.Text = "$" + mainPlayer .GetComponent<MainPlayer>().invBoughtFor.medsAmount;
					
			vicesPPP.IsVisible = showPPP;
			vicesPPPLabel.Text = "$" + mainPlayer .GetComponent<MainPlayer>().invBoughtFor.vicesAmount;
			
		}
	}

	void Update()
	{
		
	}
}
