/*
 * Drives a six-panel help tutorial with an animated helper. showBubHelpSystem opens panel one and
 * stops camera panning, each Next button hides its panel and shows the next one, and Skip or the
 * last Next hides the helper and restores panning.
 */
using UnityEngine;

public class HelpManager : MonoBehaviour {

	GameObject mainPlayer;

	public dfPanel panel01;
	public dfPanel panel02;
	public dfPanel panel03;
	public dfPanel panel04;
	public dfPanel panel05;
	public dfPanel panel06;

	public GameObject bubHelper;

	// Use this for initialization
	void Start () {
		
		mainPlayer = GameObject.FindGameObjectWithTag ("Player");

	}

	//this is from island scene selection oon the island map panel
	public void showBubHelpSystem(int whichPanel)
	{
		//only the first help panel is shown
		if (whichPanel >= 1) {
			
		} else {

			// Only an argument below 1 reaches this branch; 1 or more does nothing.
			Camera.main.GetComponent<PanCamera> ().enabled = false;

			bubHelper.SetActive (true);
			bubHelper.GetComponent<AnimateBubHelper> ().playBubAnimation (1);

			panel01.IsVisible = true;

		}
	
	}


	public void OnClick (dfControl control, dfMouseEventArgs args) 
	{


		mainPlayer.GetComponent<MainPlayer> ().playTick ();


		//Skip button
		if (control.name == "SkipButton") {


			// Only the first visible panel in this order is hidden. That is enough because the
			// Next chain shows one panel at a time.
			if (panel01.IsVisible == true) {
				panel01.IsVisible = false;

			} else if (panel02.IsVisible == true) {
				
				panel02.IsVisible = false;

			} else if (panel03.IsVisible == true) {
				
				panel03.IsVisible = false;

			} else if (panel04.IsVisible == true) {
				
				panel04.IsVisible = false;

			} else if (panel05.IsVisible == true) {
				
				panel05.IsVisible = false;

			} else if (panel06.IsVisible == true) {
				
				panel06.IsVisible = false;

			}

			bubHelper.SetActive (false);

			Camera.main.GetComponent<PanCamera> ().enabled = true;
		}


		//next button
		if (control.name == "Panel01NextButton") {
			
			panel01.IsVisible = false;

			panel02.IsVisible = true;


		}

		//next button
		if (control.name == "Panel02NextButton") {


			panel02.IsVisible = false;


			panel03.IsVisible = true;

			// Panels three and six switch the helper's animation, to 0 here and back to 1 at panel
			// six.
			bubHelper.GetComponent<AnimateBubHelper>().playBubAnimation (0);
			
		}

		//next button
		if (control.name == "Panel03NextButton") {


			panel03.IsVisible = false;


			panel04.IsVisible = true;

			
		}

		//next button
		if (control.name == "Panel04NextButton") {


			panel04.IsVisible = false;


			panel05.IsVisible = true;

			
		}

		//next button
		if (control.name == "Panel05NextButton") {


			panel05.IsVisible = false;


			panel06.IsVisible = true;

			bubHelper.GetComponent<AnimateBubHelper>().playBubAnimation (1);
			
		}

		//done button
		if (control.name == "Panel06NextButton") {


			panel06.IsVisible = false;


			bubHelper.SetActive (false);

			Camera.main.GetComponent<PanCamera> ().enabled = true;
			
		}




	}

	// Update is called once per frame
	void Update () {
		
	}
}
