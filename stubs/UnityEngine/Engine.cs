// Stand-in for the Unity engine (UnityEngine): the player loop, scene loading, time and the application.
// The host registers a builder per scene and steps frames; scripts' messages are found by name, as the engine does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	/// <summary>What the engine does between the scripts: the host's entry to it.</summary>
	public static class Engine {
		public static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Component> components = new List<Component>();
		internal static HashSet<GameObject> kept = new HashSet<GameObject>();
		internal static bool building;
		internal static int frame;
		internal static AsyncOperation pending;
		static List<Routine> routines = new List<Routine>();
		static List<KeyValuePair<Object, float>> doomed = new List<KeyValuePair<Object, float>>();
		static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		class Routine {
			public MonoBehaviour owner;
			public IEnumerator body;
			public float resumeAt;
			public int lastFrame;
		}

		/// <summary>Forgets every object, load, routine and the time, as a fresh start of the program.</summary>
		public static void Reset() {
			objects.Clear();
			components.Clear();
			kept.Clear();
			routines.Clear();
			doomed.Clear();
			pending = null;
			Application.loadedLevelName = "";
			Application.quit = false;
			Time.time = 0;
			Time.timeScale = 1;
			Input.Release();
			PlayerPrefs.loaded = false;
			dfGUIManager.modals.Clear();
			MusicManager.playing = null;
			MusicManager.volume = 1f;
		}

		/// <summary>Every active object of the scene, in creation order.</summary>
		public static IEnumerable<GameObject> Objects {
			get { return objects.Where(go => go.activeInHierarchy).ToList(); }
		}

		/// <summary>Runs one frame: Start, Update, coroutines, delayed destroys, then a pending scene load.</summary>
		public static void Step(float seconds) {
			frame++;
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			Begin();
			foreach (Behaviour b in Running()) {
				if (b.started) {
					Call(b, "Update");
				}
			}
			foreach (Routine r in routines.ToList()) {
				if (r.owner.destroyed) {
					routines.Remove(r);
				} else if (r.lastFrame != frame && Time.time >= r.resumeAt && r.owner.gameObject.activeInHierarchy) {
					Advance(r);
				}
			}
			foreach (var d in doomed.ToList()) {
				if (d.Value <= Time.time) {
					doomed.Remove(d);
					DestroyNow(d.Key);
				}
			}
			Input.EndFrame();
			AsyncOperation op = pending;
			if (op != null) {
				if (op.progress >= 0.9f && op.allowSceneActivation) {
					pending = null;
					Switch(op.scene);
					op.isDone = true;
				} else {
					op.progress = 0.9f;
				}
			}
		}

		/// <summary>Start for each running script that has not started: before its first Update and before the host's input reaches it.</summary>
		public static void Begin() {
			Wake();
			foreach (Behaviour b in Running()) {
				if (!b.started) {
					b.started = true;
					Call(b, "Start");
				}
			}
		}

		static List<Behaviour> Running() {
			return components.OfType<Behaviour>().Where(b => !b.destroyed && b.awoken && b.enabled && b.gameObject.activeInHierarchy).ToList();
		}

		internal static AsyncOperation Request(string scene, bool now) {
			AsyncOperation op = new AsyncOperation();
			op.scene = scene;
			if (!scenes.ContainsKey(scene)) {
				Console.WriteLine("Error: scene '" + scene + "' couldn't be loaded: no builder for it");
				return op;
			}
			op.progress = now ? 0.9f : 0f;
			pending = op;
			return op;
		}

		static void Switch(string scene) {
			foreach (GameObject go in objects.Where(o => o.transform.parent == null && !kept.Contains(o)).ToList()) {
				DestroyNow(go);
			}
			routines.RemoveAll(r => r.owner.destroyed);
			Application.loadedLevelName = scene;
			building = true;
			try {
				scenes[scene]();
			} finally {
				building = false;
			}
			Wake();
			foreach (Component c in components.Where(c => c.gameObject.activeInHierarchy).ToList()) {
				Call(c, "OnLevelWasLoaded");
			}
		}

		/// <summary>Awake, then OnEnable, for each component that is on an active object and has not woken yet.</summary>
		internal static void Wake() {
			if (building) {
				return;
			}
			foreach (Component c in components.Where(c => !c.awoken && !c.destroyed && c.gameObject.activeInHierarchy).ToList()) {
				c.awoken = true;
				Call(c, "Awake");
				Behaviour b = c as Behaviour;
				if (b != null && b.enabled && b.gameObject.activeInHierarchy) {
					Call(b, "OnEnable");
				}
			}
		}

		internal static IEnumerable<GameObject> Tree(GameObject root) {
			yield return root;
			foreach (Transform child in root.transform) {
				foreach (GameObject go in Tree(child.gameObject)) {
					yield return go;
				}
			}
		}

		/// <summary>Calls a script's method by name, any access; an exception is printed and play goes on.</summary>
		internal static object Call(Component target, string name, params object[] args) {
			MethodInfo m = Find(target.GetType(), name);
			if (m == null) {
				return null;
			}
			int count = m.GetParameters().Length;
			if (count != 0 && count != args.Length) {
				return null;
			}
			try {
				return m.Invoke(target, count == 0 ? null : args);
			} catch (TargetInvocationException e) {
				Console.WriteLine("Exception in " + target.GetType().Name + "." + name + ": " + e.InnerException);
				return null;
			}
		}

		static MethodInfo Find(Type type, string name) {
			string key = type.FullName + ":" + name;
			MethodInfo found;
			if (!methods.TryGetValue(key, out found)) {
				for (Type t = type; found == null && t != typeof(Component) && t != null; t = t.BaseType) {
					found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).FirstOrDefault(m => m.Name == name);
				}
				methods[key] = found;
			}
			return found;
		}

		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body) {
			Routine r = new Routine { owner = owner, body = body };
			if (Advance(r)) {
				routines.Add(r);
			}
		}

		static bool Advance(Routine r) {
			r.lastFrame = frame;
			bool more;
			try {
				more = r.body.MoveNext();
			} catch (Exception e) {
				Console.WriteLine("Exception in " + r.owner.GetType().Name + " coroutine: " + e);
				more = false;
			}
			if (!more) {
				routines.Remove(r);
				return false;
			}
			WaitForSeconds wait = r.body.Current as WaitForSeconds;
			r.resumeAt = Time.time + (wait != null ? wait.seconds : 0f);
			return true;
		}

		internal static void Destroy(Object obj, float delay) {
			doomed.Add(new KeyValuePair<Object, float>(obj, Time.time + delay));
		}

		static void DestroyNow(Object obj) {
			GameObject go = obj as GameObject;
			if (go == null) {
				Component c = (Component)obj;
				c.destroyed = true;
				c.gameObject.components.Remove(c);
				components.Remove(c);
				return;
			}
			foreach (GameObject part in Tree(go).ToList()) {
				part.destroyed = true;
				objects.Remove(part);
				kept.Remove(part);
				foreach (Component c in part.components) {
					c.destroyed = true;
					components.Remove(c);
				}
			}
			go.transform.parent = null;
		}
	}

	public static class Application {
		public static string loadedLevelName { get; internal set; }
		public static bool quit;

		public static RuntimePlatform platform {
			// Always LinuxPlayer in this stub, whatever the host runs on; Unity reports the
			// platform the player actually runs on.
			get { return RuntimePlatform.LinuxPlayer; }
		}

		public static void LoadLevel(string name) {
			Engine.Request(name, true);
		}

		public static AsyncOperation LoadLevelAsync(string name) {
			return Engine.Request(name, false);
		}

		public static void Quit() {
			quit = true;
		}
	}

	/// <summary>Progress reaches 0.9 on the frame after the request; the switch waits for allowSceneActivation.</summary>
	public class AsyncOperation {
		internal string scene;
		public float progress { get; internal set; }
		public bool isDone { get; internal set; }
		public bool allowSceneActivation { get; set; } = true;
	}

	public enum RuntimePlatform { LinuxPlayer, Android, IPhonePlayer, WP8Player, MetroPlayerARM, MetroPlayerX64, MetroPlayerX86 }

	public static class Time {
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static float timeScale { get; set; } = 1f;
	}

	public sealed class WaitForSeconds {
		internal float seconds;

		public WaitForSeconds(float seconds) {
			this.seconds = seconds;
		}
	}

	public static class Debug {
		public static void Log(object message) {
			Console.WriteLine(message);
		}

		public static void LogError(object message, Object context) {
			// context.name is read without a check, so a null context throws here, while Unity
			// accepts a null context.
			Console.WriteLine("Error: " + message + " (" + context.name + ")");
		}
	}

	public static class Resources {
		/// <summary>
		/// Does nothing here; Unity's version unloads unused assets and returns an AsyncOperation.
		/// </summary>
		public static void UnloadUnusedAssets() {
		}
	}

	public static class Screen {
		public static int sleepTimeout { get; set; }
	}

	public static class SleepTimeout {
		public const int NeverSleep = -1;
	}
}
