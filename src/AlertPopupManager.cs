using UnityEngine;

/// <summary>
/// The shared alert popup. It is hidden through IsVisible rather than SetActive, so
/// GameObject.Find("AlertPopup") still finds it while it is closed.
/// </summary>
public class AlertPopupManager : MonoBehaviour {

	public enum SizeOfAlert {
		StdResourceItem
	}

	public dfPanel alertPanel;
	public dfLabel alertMessageLabel;
	public dfButton alertOkayButton;

	/// <summary>
	/// Shows the message over any open window and pushes the popup modal, so only its own
	/// buttons can be clicked until it closes.
	/// </summary>
	public void displayMessage(string message, string buttonText, int size) {
		alertMessageLabel.Text = message;
		alertOkayButton.Text = buttonText;
		alertPanel.IsVisible = true;
		dfGUIManager.PushModal(alertPanel);
	}

	public void closePopup() {
		alertPanel.IsVisible = false;
		dfGUIManager.PopModal();
	}

	public void OnClick(dfControl control, dfMouseEventArgs mouseEvent) {
		if (control == alertOkayButton) {
			closePopup();
		}
	}
}
