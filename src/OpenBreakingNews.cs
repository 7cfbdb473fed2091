/*
 * Passes message and area to the popup's NewsRadioManager, which flashes its alert light.
 */
using UnityEngine;

public class OpenBreakingNews : MonoBehaviour {
    public GameObject breakingNewsPopup;

    public void openNews(string message, string area)
    {
        breakingNewsPopup.GetComponent<NewsRadioManager>().setNewsAlert(message, area);
    }
}
