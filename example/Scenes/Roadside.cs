// RandomScene: comes with its issue.
using UnityEngine;

public static partial class Scenes {
	public static void Roadside() {
	}
}
