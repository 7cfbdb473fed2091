// Stand-in for the Unity engine (UnityEngine): PlayerPrefs, kept in memory and written to
// PlayerPrefs.prefs in the working directory by Save().
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine {

	/// <summary>
	/// Reads the JSON file once, on first access; unlike Unity, which also writes prefs when the
	/// application quits, only Save and DeleteAll touch the file.
	/// </summary>
	public static class PlayerPrefs {
		const string file = "PlayerPrefs.prefs";
		internal static bool loaded;
		static Store store;

		public class Store {
			public Dictionary<string, int> ints { get; set; } = new Dictionary<string, int>();
			public Dictionary<string, float> floats { get; set; } = new Dictionary<string, float>();
			public Dictionary<string, string> strings { get; set; } = new Dictionary<string, string>();
		}

		static Store Values {
			get {
				if (!loaded) {
					store = File.Exists(file) ? JsonSerializer.Deserialize<Store>(File.ReadAllText(file)) : new Store();
					loaded = true;
				}
				return store;
			}
		}

		public static int GetInt(string key) {
			int value;
			Values.ints.TryGetValue(key, out value);
			return value;
		}

		public static void SetInt(string key, int value) {
			Values.ints[key] = value;
		}

		public static float GetFloat(string key) {
			float value;
			Values.floats.TryGetValue(key, out value);
			return value;
		}

		public static void SetFloat(string key, float value) {
			Values.floats[key] = value;
		}

		public static string GetString(string key) {
			string value;
			return Values.strings.TryGetValue(key, out value) ? value : "";
		}

		public static void SetString(string key, string value) {
			Values.strings[key] = value;
		}

		public static void DeleteAll() {
			store = new Store();
			loaded = true;
			File.Delete(file);
		}

		public static void Save() {
			File.WriteAllText(file, JsonSerializer.Serialize(Values));
		}
	}
}
