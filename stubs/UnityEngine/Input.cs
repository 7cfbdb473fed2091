// Stand-in for the Unity engine (UnityEngine): input answers what the host set for this frame.
using System.Collections.Generic;

namespace UnityEngine {

	public enum KeyCode { A, D, Escape, LeftArrow, RightArrow }

	public enum TouchPhase { Moved }

	public struct Touch {
		public TouchPhase phase { get; }
		public Vector2 deltaPosition { get; }
	}

	public static class Input {
		static HashSet<string> held = new HashSet<string>();
		static HashSet<string> pressed = new HashSet<string>();
		static bool mouseClicked;

		public static Vector3 mousePosition { get; private set; }
		public static Vector3 acceleration { get; private set; }

		public static Touch[] touches {
			get { return new Touch[0]; }
		}

		public static int touchCount {
			get { return touches.Length; }
		}

		/// <summary>Host: the key goes down this frame and stays held until Release.</summary>
		public static void Press(string key) {
			pressed.Add(key);
			held.Add(key);
		}

		/// <summary>Host: every held key goes up.</summary>
		public static void Release() {
			held.Clear();
		}

		/// <summary>Host: the left mouse button goes down at this point this frame.</summary>
		public static void Click(Vector3 position) {
			mousePosition = position;
			mouseClicked = true;
		}

		internal static void EndFrame() {
			pressed.Clear();
			mouseClicked = false;
		}

		static string Name(KeyCode key) {
			return key.ToString().Replace("Arrow", "").ToLower();
		}

		public static bool GetKey(string name) {
			return held.Contains(name);
		}

		public static bool GetKey(KeyCode key) {
			return GetKey(Name(key));
		}

		public static bool GetKeyDown(string name) {
			return pressed.Contains(name);
		}

		public static bool GetKeyDown(KeyCode key) {
			return GetKeyDown(Name(key));
		}

		public static bool GetMouseButtonDown(int button) {
			return button == 0 && mouseClicked;
		}

		public static Touch GetTouch(int index) {
			return touches[index];
		}
	}
}
