// Stand-in for Easy Save 2 (ES2): each value is stored as JSON under its tag in the named file
// in the working directory ("file?tag=name"). A tag never written loads as an empty collection.
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using System.Text.Json.Nodes;

public class ES2 {
	static JsonObject Read(string file) {
		return File.Exists(file) ? JsonNode.Parse(File.ReadAllText(file)).AsObject() : new JsonObject();
	}

	static string[] Split(string identifier) {
		return identifier.Split(new[] { "?tag=" }, System.StringSplitOptions.None);
	}

	public static void Save<T>(T value, string identifier) {
		string[] parts = Split(identifier);
		JsonObject all = Read(parts[0]);
		all[parts[1]] = JsonSerializer.SerializeToNode(value);
		File.WriteAllText(parts[0], all.ToJsonString());
	}

	static T Load<T>(string identifier) where T : new() {
		string[] parts = Split(identifier);
		JsonNode node = Read(parts[0])[parts[1]];
		return node == null ? new T() : node.Deserialize<T>();
	}

	public static List<T> LoadList<T>(string identifier) {
		return Load<List<T>>(identifier);
	}

	public static Dictionary<TKey, TValue> LoadDictionary<TKey, TValue>(string identifier) {
		return Load<Dictionary<TKey, TValue>>(identifier);
	}
}
