// Stand-in for the df GUI library: controls, their visibility and values. Nothing is drawn;
// the example host prints what is shown.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public delegate void PropertyChangedEventHandler<T>(dfControl control, T value);

public delegate void ValueChangedEventHandler<T>(object sender, T value);

public class dfMouseEventArgs {
}

public class dfList<T> : List<T> {
	public dfList(IList<T> items) : base(items) {
	}
}

/// <summary>A control is shown when it, its ancestor controls and its GameObject are visible and active.</summary>
public class dfControl : MonoBehaviour {
	bool isVisible = true;

	public Vector3 Position { get; set; }
	public float Width { get; set; }
	public float Height { get; set; }
	public int ZOrder { get; set; }

	public bool IsVisible {
		get {
			dfControl parent = Parent;
			return isVisible && (parent == null || parent.IsVisible);
		}
		set { isVisible = value; }
	}

	internal bool IsShown {
		get { return IsVisible && gameObject.activeInHierarchy; }
	}

	internal dfControl Parent {
		get {
			for (Transform t = transform.parent; t != null; t = t.parent) {
				dfControl control = t.gameObject.GetComponent<dfControl>();
				if (control != null) {
					return control;
				}
			}
			return null;
		}
	}

	/// <summary>The child controls, as a list of their own.</summary>
	public IList<dfControl> Controls {
		get { return transform.children.Select(t => t.gameObject.GetComponent<dfControl>()).Where(c => c != null).ToList(); }
	}
}

public class dfLabel : dfControl {
	public string Text { get; set; } = "";
}

public class dfButton : dfControl {
	public string Text { get; set; } = "";
	public string BackgroundSprite { get; set; } = "";
}

public class dfPanel : dfControl {
	public string BackgroundSprite { get; set; } = "";
}

public class dfSprite : dfControl {
	public string SpriteName { get; set; } = "";
}

public class dfScrollPanel : dfControl {
	/// <summary>There is no view to scroll here.</summary>
	public void ScrollIntoView(dfControl control) {
	}
}

/// <summary>Value is kept within MinValue and MaxValue.</summary>
public class dfProgressBar : dfControl {
	float current;
	public float MinValue { get; set; }
	public float MaxValue { get; set; } = 1f;

	public float Value {
		get { return current; }
		set { current = Mathf.Clamp(value, MinValue, MaxValue); }
	}
}

public class dfSlider : dfControl {
	float current;
	public event PropertyChangedEventHandler<float> ValueChanged;

	public float Value {
		get { return current; }
		set {
			if (value != current) {
				current = value;
				if (ValueChanged != null) {
					ValueChanged(this, value);
				}
			}
		}
	}
}

/// <summary>A click toggles it (see dfGUIManager.Click).</summary>
public class dfCheckbox : dfControl {
	public bool IsChecked { get; set; }
}

/// <summary>Sits on a panel's GameObject; its items are the active child controls of that object.</summary>
public class dfCoverflow : MonoBehaviour {
	int index;
	public event ValueChangedEventHandler<int> SelectedIndexChanged;

	List<dfControl> Items {
		get { return transform.children.Where(t => t.gameObject.activeSelf).Select(t => t.gameObject.GetComponent<dfControl>()).Where(c => c != null).ToList(); }
	}

	public int length {
		get { return Items.Count; }
	}

	public int selectedIndex {
		get { return System.Math.Max(0, System.Math.Min(index, length - 1)); }
		set {
			int next = System.Math.Max(0, System.Math.Min(value, length - 1));
			if (next != selectedIndex) {
				index = next;
				if (SelectedIndexChanged != null) {
					SelectedIndexChanged(this, next);
				}
			}
		}
	}

	public dfControl getControlAtIndex(int i) {
		return Items[i];
	}
}
