// Test helpers: a fresh start of the program with no save files, and short ways to play it.
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Play {
	public static void Fresh() {
		foreach (string file in new[] { "PlayerPrefs.prefs", "player.save", "player.sav" }) {
			File.Delete(file);
		}
		Host.Start();
	}

	/// <summary>A new game from the menu: day 1 in Evans City, the help tour open.</summary>
	public static MainPlayer NewGame() {
		Fresh();
		Run("wait 5", "click NewGameButton", "wait 3");
		Assert.Equal("EvansCity3D", Application.loadedLevelName);
		return Player;
	}

	public static T Find<T>(string name) {
		return GameObject.Find(name).GetComponent<T>();
	}

	public static MainPlayer Player {
		get { return GameObject.FindGameObjectWithTag("Player").GetComponent<MainPlayer>(); }
	}

	/// <summary>Plays the command lines and returns what the last one said.</summary>
	public static string Run(params string[] lines) {
		string said = "";
		foreach (string line in lines) {
			said = Host.Run(line);
		}
		return said;
	}
}
