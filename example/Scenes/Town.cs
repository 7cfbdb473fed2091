// The seven towns: one builder for every town scene name.
using UnityEngine;

public static partial class Scenes {
	public static readonly string[] Towns = { "EvansCity3D", "AnthemCity3D", "CoalHollow3D", "DukesPoint3D", "DenboCounty3D", "EHickory3D", "WHickory3D" };

	public static void Town() {
	}
}
