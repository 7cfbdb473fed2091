/*
 * Rebuilds garage stock through the GarageManager on the window's parent; openGarage only
 * activates it.
 */
using UnityEngine;

public class OpenGarage : MonoBehaviour {

    public GameObject garageWindow;

    public void generateNewGarage()
    {
        garageWindow.transform.parent.GetComponent<GarageManager>().newGarage();
    }

	public void openGarage(){
        garageWindow.SetActive(true);
	}
}
