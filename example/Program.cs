// The start: builds the intro scene, then plays commands read from stdin, one per line, until EOF.
using System;
using UnityEngine;

public static class Program {
	public static void Main() {
		Host.Start();
		string line;
		while (!Application.quit && (line = Console.ReadLine()) != null) {
			Console.WriteLine("> " + line);
			string said;
			try {
				said = Host.Run(line);
			} catch (Exception e) {
				said = "Exception: " + e;
			}
			if (said != "") {
				Console.WriteLine(said);
			}
		}
		// The engine writes PlayerPrefs out when the program ends.
		PlayerPrefs.Save();
	}
}
