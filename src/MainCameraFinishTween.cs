using UnityEngine;

/// <summary>
/// This is the game intro scene code to handle the finish event of the main camera tween that
/// starts in an overhead postion
/// </summary>
public class MainCameraFinishTween : MonoBehaviour {

	public Transform mainCamera;
	public GameObject flashLight;
	public GameObject gameMenu;
	public GameObject skipIntroButton;
	
	/// <summary>
	/// Runs when the intro camera tween finishes and puts the scene into its game layout.
	/// </summary>
	void weFinished()
	{
		//Disable the skip intro button and show the game HUD
		skipIntroButton.SetActive(false);
		gameMenu.SetActive(true);
		// The tweens are stopped before the camera is placed so a running tween cannot move it
		// away from the position set here.
		iTween.Stop();
		//Finsh the camera positioning animation by turning off the flashlight
		flashLight.SetActive(false);
		//Move the camera into the proper position for the game
		mainCamera.localEulerAngles = new Vector3(80,180,6);
		mainCamera.position = new Vector3(17,9,6);
	}
}
