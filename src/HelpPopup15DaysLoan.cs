/*
 * Shows a loan warning button and blocks camera panning until 15DaysLeftLoanButton is clicked,
 * which hides the button and re-enables panning.
 */
using UnityEngine;

public class HelpPopup15DaysLoan : MonoBehaviour {

	public dfTweenFloat loanUpSoonButtonTween;

	public dfButton loanUpSoonButton;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void showLoanWarning()
	{
		Camera.main.GetComponent<PanCamera> ().enabled = false;

		loanUpSoonButton.IsVisible = true;

		loanUpSoonButtonTween.Play ();
	}

	public void OnClick(dfControl control, dfMouseEventArgs args)
	{

		if (control.name == "15DaysLeftLoanButton") {
			
			Camera.main.GetComponent<PanCamera> ().enabled = true;

			loanUpSoonButton.IsVisible = false;

		}

	}
}
