/*
 * Opens the inventory: hides the HUD, stops camera panning, then activates the window.
 */
using UnityEngine;

public class OpenInventory : MonoBehaviour
{

	public GameObject inventoryWindow;
	
	public void showInventory ()
	{
		// MainPlayer must sit on the same GameObject as this component.
		GetComponent<MainPlayer>().showHUD(false);
		Camera.main.GetComponent<PanCamera>().enabled = false;
		inventoryWindow.SetActive(true);
	}
}
