/*
 * Returns from an overlay scene when the object named "ExitButton" is clicked. Start caches the
 * player's current zone once. Update raycasts each left click and loads MenuScreen from the
 * Settings scene, or the cached zone from any other scene.
 */
using UnityEngine;

public class InventoryExit : MonoBehaviour
{
	protected GameObject touchedObject;
	private RaycastHit hit;
	GameObject mainPlayer;
	string mainPlayerCurrentZone;

	void Start ()
	{
		mainPlayer = GameObject.FindGameObjectWithTag ("Player");
		mainPlayerCurrentZone = mainPlayer.GetComponent<MainPlayer> ().getCurrentZone ();
	}

	void Update ()
	{
		if (Input.GetMouseButtonDown (0)) {
			Vector2 touchPos = new Vector2 (Camera.main.ScreenToWorldPoint (Input.mousePosition).x,
			                                Camera.main.ScreenToWorldPoint (Input.mousePosition).y);
			// A 2D raycast with a zero direction reports only a collider lying under the click
			// point itself.
			RaycastHit2D hit = Physics2D.Raycast (touchPos, Vector2.zero);
			if ((hit.collider != null)) {
				touchedObject = hit.transform.gameObject;
				switch (touchedObject.name) {
				case "ExitButton":
					mainPlayer.GetComponent<MainPlayer>().traveled = false;
					if (Application.loadedLevelName == "Settings") {
						Application.LoadLevelAsync ("MenuScreen");
					} else {
						Application.LoadLevelAsync (mainPlayerCurrentZone);
					}
					break;
				}
			}
		}
	}
}
