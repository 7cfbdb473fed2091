/*
 * newOutpost runs on the Outpost_Manager2 of the window's parent; openOutpost just activates the
 * window.
 */
using UnityEngine;

public class OpenOutpost : MonoBehaviour {
    public GameObject outpostWindow;

    public void generateNewOutpost()
    {
        outpostWindow.transform.parent.GetComponent<Outpost_Manager2>().newOutpost();
    }

    public void openOutpost(){
        outpostWindow.SetActive(true);
	}
}
