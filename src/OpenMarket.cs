/*
 * Rebuilds stock through the Market_Handler on the window's parent; openMarket only activates the
 * window.
 */
using UnityEngine;

public class OpenMarket : MonoBehaviour {
	public GameObject marketWindow;
	
	public void generateNewMarket(){
		marketWindow.transform.parent.GetComponent<Market_Handler>().newMarket();
	}

	public void openMarket(){
		
		marketWindow.SetActive(true);
		
	}
}
