/*
 * Shows the bank by activating the assigned window object.
 */
using UnityEngine;

public class OpenBank : MonoBehaviour {

    public GameObject bankWindow;

    public void openBank(){
		bankWindow.SetActive(true);
	}
}
