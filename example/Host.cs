// The example host: does what the engine's player and the scene files would do. It builds each
// scene the scripts load, steps frames of a fixed length and plays typed commands.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using Object = UnityEngine.Object;

public static class Host {
	public const float Frame = 1f / 30f;
	static List<KeyValuePair<Component, GameObject>> unfilled = new List<KeyValuePair<Component, GameObject>>();

	/// <summary>A fresh start of the program: every scene registered, the intro loaded.</summary>
	public static void Start() {
		Engine.Reset();
		Scene("EvdaNixIntro", Scenes.Intro);
		Scene("MenuScreen", Scenes.Menu);
		Scene("Settings", Scenes.Settings);
		Scene("Travel_Loader", Scenes.TravelLoader);
		foreach (string town in Scenes.Towns) {
			Scene(town, Scenes.Town);
		}
		Scene("Map", Scenes.Map);
		Scene("FightScene", Scenes.Fight);
		Scene("RandomScene", Scenes.Roadside);
		Scene("GameOver", Scenes.GameOver);
		Scene("breakout", Scenes.Breakout);
		Application.LoadLevel("EvdaNixIntro");
		Engine.Step(Frame);
	}

	static void Scene(string name, Action builder) {
		Engine.scenes[name] = () => {
			builder();
			foreach (var c in unfilled) {
				Fill(c.Key, c.Value);
			}
			unfilled.Clear();
		};
	}

	public static GameObject Make(string name, GameObject parent = null, bool active = true) {
		GameObject go = new GameObject(name);
		if (parent != null) {
			go.transform.parent = parent.transform;
		}
		go.SetActive(active);
		return go;
	}

	/// <summary>Adds a script whose still-null references get filled, under fillUnder or its own object, once the scene is built.</summary>
	public static T Add<T>(GameObject go, GameObject fillUnder = null) where T : Component, new() {
		T c = go.AddComponent<T>();
		unfilled.Add(new KeyValuePair<Component, GameObject>(c, fillUnder ?? go));
		return c;
	}

	public static T Control<T>(string name, GameObject parent) where T : Component, new() {
		return Make(name, parent).AddComponent<T>();
	}

	/// <summary>
	/// Each still-null GameObject, Transform, library part or asset field, also in the script's own
	/// serializable classes, gets a new child of the parent named after the field.
	/// </summary>
	static void Fill(object c, GameObject parent) {
		foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance)) {
			Type t = f.FieldType;
			object value = f.GetValue(c);
			if (value != null) {
				if (t.Assembly == typeof(MainPlayer).Assembly && !typeof(Object).IsAssignableFrom(t)) {
					Fill(value, parent);
				}
				continue;
			}
			if (t == typeof(GameObject)) {
				f.SetValue(c, Make(f.Name, parent));
			} else if (t == typeof(Transform)) {
				f.SetValue(c, Make(f.Name, parent).transform);
			} else if (typeof(Component).IsAssignableFrom(t) && t.Assembly == typeof(Engine).Assembly) {
				MethodInfo add = typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(t);
				f.SetValue(c, add.Invoke(Make(f.Name, parent), null));
			} else if (t == typeof(AudioClip) || t == typeof(Sprite) || t == typeof(Texture2D)) {
				Object asset = (Object)Activator.CreateInstance(t);
				asset.name = f.Name;
				f.SetValue(c, asset);
			}
		}
	}

	public static void Wait(float seconds) {
		for (float t = 0; t < seconds - Frame / 2; t += Frame) {
			Engine.Step(Frame);
		}
	}

	/// <summary>Clicks the first shown control of that name, then runs a frame.</summary>
	public static string Click(string name) {
		dfControl control = Engine.Objects.Where(go => go.name == name).Select(go => go.GetComponent<dfControl>()).FirstOrDefault(c => c != null && c.IsVisible);
		if (control == null) {
			return "no shown control named " + name;
		}
		string said = dfGUIManager.Click(control) ? "" : name + " can't be clicked under the open popup";
		Engine.Step(Frame);
		return said;
	}

	/// <summary>Plays one command line and says what it changed.</summary>
	public static string Run(string line) {
		string[] words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) {
			return "";
		}
		if (words[0] == "show") {
			return Show();
		}
		List<string> before = Lines();
		string said = Play(words);
		if (said != "") {
			return said;
		}
		List<string> after = Lines();
		return string.Join("\n", before.Except(after).Select(l => "- " + l).Concat(after.Except(before).Select(l => "+ " + l)));
	}

	static string Play(string[] w) {
		float number;
		GameObject target = w.Length > 1 ? GameObject.Find(w[1]) : null;
		switch (w[0]) {
		case "wait":
			if (w.Length < 2 || !float.TryParse(w[1], NumberStyles.Float, CultureInfo.InvariantCulture, out number)) {
				return "usage: wait SECONDS";
			}
			Wait(number);
			return "";
		case "click":
			return w.Length < 2 ? "usage: click NAME" : Click(w[1]);
		case "key":
			if (w.Length < 2) {
				return "usage: key NAME [SECONDS]";
			}
			Input.Press(w[1]);
			Engine.Step(Frame);
			if (w.Length > 2 && float.TryParse(w[2], NumberStyles.Float, CultureInfo.InvariantCulture, out number)) {
				Wait(number - Frame);
			}
			Input.Release();
			return "";
		}
		if (w.Length < 3 && w[0] != "tap") {
			return w[0] == "select" || w[0] == "slide" || w[0] == "hit" || w[0] == "send" ? "usage: " + w[0] + " NAME VALUE" : "unknown command: " + w[0];
		}
		if (target == null) {
			return "no object named " + (w.Length > 1 ? w[1] : "");
		}
		switch (w[0]) {
		case "select":
			target.GetComponent<dfCoverflow>().selectedIndex = int.Parse(w[2]);
			break;
		case "slide":
			target.GetComponent<dfSlider>().Value = float.Parse(w[2], CultureInfo.InvariantCulture);
			break;
		case "tap":
			Input.Click(target.transform.position);
			break;
		case "hit":
			GameObject other = GameObject.Find(w[2]);
			if (other == null) {
				return "no object named " + w[2];
			}
			target.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = other });
			other.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = target });
			break;
		case "send":
			// Like the native UnitySendMessage, the message carries a text (the rest of the line).
			target.SendMessage(w[2], string.Join(" ", w.Skip(3)));
			break;
		default:
			return "unknown command: " + w[0];
		}
		Engine.Step(Frame);
		return "";
	}

	/// <summary>What is shown, once every new script has had its Start (so also before any input).</summary>
	static List<string> Lines() {
		Engine.Begin();
		List<string> lines = new List<string>();
		lines.Add("scene: " + Application.loadedLevelName);
		lines.Add("music: " + (MusicManager.playing == null ? "none" : MusicManager.playing.name) + " at " + MusicManager.volume.ToString(CultureInfo.InvariantCulture));
		if (Camera.main != null) {
			lines.Add("camera: " + Camera.main.transform.position);
		}
		foreach (GameObject go in Engine.Objects) {
			dfControl control = go.GetComponent<dfControl>();
			if (control == null || !control.IsVisible) {
				continue;
			}
			if (control is dfLabel) {
				lines.Add(go.name + ": " + ((dfLabel)control).Text);
			} else if (control is dfButton) {
				lines.Add(("[" + go.name + "] " + ((dfButton)control).BackgroundSprite).TrimEnd());
			} else if (control is dfProgressBar) {
				dfProgressBar bar = (dfProgressBar)control;
				lines.Add(go.name + ": " + bar.Value.ToString(CultureInfo.InvariantCulture) + "/" + bar.MaxValue.ToString(CultureInfo.InvariantCulture));
			} else if (control is dfSprite) {
				lines.Add(go.name + ": " + ((dfSprite)control).SpriteName);
			}
		}
		return lines;
	}

	public static string Show() {
		return string.Join("\n", Lines());
	}
}
