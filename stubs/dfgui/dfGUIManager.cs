// Stand-in for the df GUI library: the modal stack and mouse dispatch. The host clicks controls
// through Click; the control's GameObject and then each ancestor get the events, nearest first.
using System.Collections.Generic;
using UnityEngine;

public class dfGUIManager : MonoBehaviour {
	internal static List<dfControl> modals = new List<dfControl>();

	public static void PushModal(dfControl control) {
		modals.Add(control);
	}

	public static void PopModal() {
		if (modals.Count > 0) {
			modals.RemoveAt(modals.Count - 1);
		}
	}

	/// <summary>Clicks a shown control; while a modal is pushed, only inside the top modal (a destroyed one is null, as in the engine). False when nothing happened.</summary>
	public static bool Click(dfControl control) {
		if (!control.IsShown || (modals.Count > 0 && !modals[modals.Count - 1].destroyed && !Inside(control, modals[modals.Count - 1]))) {
			return false;
		}
		dfMouseEventArgs args = new dfMouseEventArgs();
		Send(control, "OnMouseDown", control, args);
		Send(control, "OnMouseUp", control, args);
		dfCheckbox checkbox = control as dfCheckbox;
		if (checkbox != null) {
			checkbox.IsChecked = !checkbox.IsChecked;
			Send(control, "OnCheckChanged", control, checkbox.IsChecked);
		}
		Send(control, "OnClick", control, args);
		return true;
	}

	static bool Inside(dfControl control, dfControl modal) {
		for (Transform t = control.transform; t != null; t = t.parent) {
			if (t == modal.transform) {
				return true;
			}
		}
		return false;
	}

	static void Send(dfControl control, string message, params object[] args) {
		for (Transform t = control.transform; t != null; t = t.parent) {
			foreach (Component c in t.gameObject.components.ToArray()) {
				Engine.Call(c, message, args);
			}
		}
	}
}
