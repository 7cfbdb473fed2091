/*
 * Runs the bank screen. A keypad of digit buttons, or the keyboard's digit keys, builds a number
 * string in quantityAmountLabel. RepayButton pays that amount toward the loan and RepayAllButton
 * pays off the whole loan; both write cash, loanAmount and isLoanPaid on MainPlayer and show an
 * alert on failure. Update copies the player's loan and cash into the labels and the cached fields
 * each frame. Exit or Cancel hides the bank UI and restores the HUD, area music and camera
 * panning.
 */
using UnityEngine;

public class bank_code : MonoBehaviour
{

	public GameObject mainPlayer;
	public dfLabel loanAmountTextMesh;
	public GameObject alertPopup;
	public dfPanel loanPopup;
	public dfTweenGroup loanPopupTweenGroup;
	public GameObject bankUIRoot;
	/// <summary>
	/// Cached copies of MainPlayer's loan and cash, refreshed in Start and every Update; the repay
	/// checks compare against them while the writes go straight to MainPlayer.
	/// </summary>
	private int loanAmount; 
	private int playerCash;
	public AudioClip buttonBeep;
	public dfLabel playerCashLabel;
	public dfLabel quantityAmountLabel;


	public void OnClick(dfControl control,dfMouseEventArgs args){
		//pay to lower loan
		if(control.name == "RepayButton"){
			audio.PlayOneShot(buttonBeep);
			// Skipping empty text keeps int.Parse in paybackAmountDown from receiving an empty
			// string.
			if(quantityAmountLabel.Text != string.Empty){
				paybackAmountDown();
			}
		}
		//pay total amount off your loan
		if(control.name == "RepayAllButton"){
			repayAllDown();
		}
		//ask for loan
		if(control.name == "LoanButton"){
			// Only shows and tweens the popup; no loan is granted here.
			loanPopup.IsVisible = true;
			loanPopupTweenGroup.Play();
		}
		//exit bank
		if(control.name == "ExitButton" || control.name == "CancelButton"){
			mainPlayer.GetComponent<MainPlayer>().playTick();
			mainPlayer.GetComponent<MainPlayer>().playAreaMusic();
			bankUIRoot.SetActive(false);
			mainPlayer.GetComponent<MainPlayer>().showHUD(true);
			Camera.main.GetComponent<PanCamera>().enabled = true;
		}
		//clear number field
		if(control.name == "ClearButton") {
			quantityAmountLabel.Text = string.Empty;
			audio.PlayOneShot(buttonBeep);
		} else if(control.name == "0Button") { 
			quantityAmountLabel.Text += "0";
			audio.PlayOneShot(buttonBeep);
		} else if(control.name == "1Button") { 
			quantityAmountLabel.Text += "1";
			audio.PlayOneShot(buttonBeep);
		} else if(control.name == "2Button") { 
			quantityAmountLabel.Text += "2";
			audio.PlayOneShot(buttonBeep);
		} else if(control.name == "3Button") { 
			quantityAmountLabel.Text += "3";
			audio.PlayOneShot(buttonBeep);
		} else if(control.name == "4Button") { 
			quantityAmountLabel.Text += "4";
			audio.PlayOneShot(buttonBeep);
		} else if(control.name == "5Button") { 
			quantityAmountLabel.Text += "5";
			audio.PlayOneShot(buttonBeep);
		} else if(control.name == "6Button") { 
			quantityAmountLabel.Text += "6";
			audio.PlayOneShot(buttonBeep);
		} else if(control.name == "7Button") { 
			quantityAmountLabel.Text += "7";
			audio.PlayOneShot(buttonBeep);
		} else if(control.name == "8Button") { 
			quantityAmountLabel.Text += "8";
			audio.PlayOneShot(buttonBeep);
		} else if(control.name == "9Button") { 
			quantityAmountLabel.Text += "9";
			audio.PlayOneShot(buttonBeep);
		}
	}

	void repayAllDown(){
		if(!mainPlayer.GetComponent<MainPlayer>().isLoanPaid){
			// Example: cash 500 and loan 300 leave cash 200, loan 0 and the loan marked paid.
			if(playerCash >= loanAmount){
				mainPlayer.GetComponent<MainPlayer>().cash -= mainPlayer.GetComponent<MainPlayer>().loanAmount;
				mainPlayer.GetComponent<MainPlayer>().loanAmount = 0;
				mainPlayer.GetComponent<MainPlayer>().isLoanPaid = true; 
			} 
			else{
				alertPopup.GetComponent<AlertPopupManager>().displayMessage("You do not have enough money!","Okay",0);
			}
		}
		else{
			alertPopup.GetComponent<AlertPopupManager>().displayMessage("You have no loan!","Okay",0);
		}
	}

	void paybackAmountDown(){
		if(!mainPlayer.GetComponent<MainPlayer>().isLoanPaid){
			//check if the amount is less than or equal to the cash before subrtacting
			int checkPlayerCash = playerCash - int.Parse(quantityAmountLabel.Text);
			if(checkPlayerCash >= 0){
				// No more than the loan is taken, so an overpayment stays with the player.
				int repayAmount = Mathf.Min(int.Parse(quantityAmountLabel.Text), mainPlayer.GetComponent<MainPlayer>().loanAmount);
				mainPlayer.GetComponent<MainPlayer>().loanAmount -= repayAmount;
				mainPlayer.GetComponent<MainPlayer>().cash -= repayAmount;
				// Setting the flag both ways keeps isLoanPaid in step with the remaining balance.
				if(mainPlayer.GetComponent<MainPlayer>().loanAmount <=0){
					mainPlayer.GetComponent<MainPlayer>().isLoanPaid = true;
				} else {
					mainPlayer.GetComponent<MainPlayer>().isLoanPaid = false;
				}
				// The entry is cleared only after a payment; a failed one leaves it in place.
				quantityAmountLabel.Text = string.Empty;
			} else {
				alertPopup.GetComponent<AlertPopupManager>().displayMessage("You do not have enough money!","Okay",0);
			}
		}
		else{
			alertPopup.GetComponent<AlertPopupManager>().displayMessage("You have no loan!","Okay",0);
		}
	}	

	void Start ()
	{

		// Start writes plain numbers; Update rewrites them with a leading dollar sign from the
		// first frame.
		loanAmountTextMesh.Text = mainPlayer.GetComponent<MainPlayer>().loanAmount.ToString();
		playerCashLabel.Text = mainPlayer.GetComponent<MainPlayer>().cash.ToString();
		loanAmount = mainPlayer.GetComponent<MainPlayer>().loanAmount;
		playerCash = mainPlayer.GetComponent<MainPlayer>().cash;
		quantityAmountLabel.Text = string.Empty;
		//adjust volume of audioclip
		audio.volume = 0.15f;
	}

	void OnLevelWasLoaded(){
		//make sure the quantity is always blank when the scene is loaded
		quantityAmountLabel.Text = string.Empty;

	}
	
	void Update (){

		loanAmountTextMesh.Text = "$" + mainPlayer.GetComponent<MainPlayer>().loanAmount.ToString();
		playerCashLabel.Text = "$" + mainPlayer.GetComponent<MainPlayer>().cash.ToString();
		loanAmount = mainPlayer.GetComponent<MainPlayer>().loanAmount;
		playerCash = mainPlayer.GetComponent<MainPlayer>().cash;
		// GetKeyDown is true only on the frame a key goes down, so a held key adds one digit.
		handleButtonPressesFromKeyboard();
	}

	void handleButtonPressesFromKeyboard()
	{
		// Backspace clears the whole entry, not just the last digit.
		if(Input.GetKeyDown("backspace")){
			quantityAmountLabel.Text = string.Empty;
			audio.PlayOneShot(buttonBeep);
		}
		// Each key has its own if, so several digits pressed in one frame append in order 0 to 9.
		if(Input.GetKeyDown("0")) { 
			
			quantityAmountLabel.Text += "0";
			audio.PlayOneShot(buttonBeep);
		}
		if(Input.GetKeyDown("1")) { 
			
			quantityAmountLabel.Text += "1";
			audio.PlayOneShot(buttonBeep);
		}
		if(Input.GetKeyDown("2")) { 
			
			quantityAmountLabel.Text += "2";
			audio.PlayOneShot(buttonBeep);
		}
		if(Input.GetKeyDown("3")) { 
			
			quantityAmountLabel.Text += "3";
			audio.PlayOneShot(buttonBeep);
		}
		if(Input.GetKeyDown("4")) { 
			
			quantityAmountLabel.Text += "4";
			audio.PlayOneShot(buttonBeep);
		}
		if(Input.GetKeyDown("5")) { 
			
			quantityAmountLabel.Text += "5";
			audio.PlayOneShot(buttonBeep);
		}
		if(Input.GetKeyDown("6")) { 
			
			quantityAmountLabel.Text += "6";
			audio.PlayOneShot(buttonBeep);
		}
		if(Input.GetKeyDown("7")) { 
			
			quantityAmountLabel.Text += "7";
			audio.PlayOneShot(buttonBeep);
		}
		if(Input.GetKeyDown("8")) { 
			
			quantityAmountLabel.Text += "8";
			audio.PlayOneShot(buttonBeep);
		}
		if(Input.GetKeyDown("9")) { 
			
			quantityAmountLabel.Text += "9";
			audio.PlayOneShot(buttonBeep);
		}
	}
}
