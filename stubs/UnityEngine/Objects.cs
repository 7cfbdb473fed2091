// Stand-in for the Unity engine (UnityEngine): objects, components and the scene hierarchy.
// Only what the game's scripts and the example host call; no rendering, no physics step.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public class Object {
		string objectName = "";
		internal bool destroyed;

		public virtual string name {
			get { return objectName; }
			set { objectName = value; }
		}

		/// <summary>Copies an object tree and its components' fields; the copy's root is active at the position.</summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			// The rotation argument is ignored and the original is cast to GameObject, so passing
			// a Component throws here; Unity applies the rotation and, for a component, clones its
			// whole object and returns the copy's component.
			GameObject copy = ((GameObject)original).CopyTree(null);
			copy.activeSelf = true;
			copy.transform.position = position;
			Engine.Wake();
			return copy;
		}

		public static void Destroy(Object obj, float t = 0f) {
			Engine.Destroy(obj, t);
		}

		public static void DontDestroyOnLoad(Object target) {
			GameObject go = target as GameObject ?? ((Component)target).gameObject;
			Engine.kept.Add(go);
		}
	}

	public sealed class GameObject : Object {
		public string tag = "Untagged";
		internal bool activeSelf = true;
		internal List<Component> components = new List<Component>();
		public Transform transform;

		public GameObject(string name) {
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			components.Add(transform);
			Engine.objects.Add(this);
		}

		public bool activeInHierarchy {
			get { return activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value) {
			bool was = activeInHierarchy;
			activeSelf = value;
			if (!was && activeInHierarchy && !Engine.building) {
				List<Behaviour> sleeping = Engine.Tree(this).SelectMany(go => go.components).OfType<Behaviour>().Where(b => b.awoken).ToList();
				Engine.Wake();
				foreach (Behaviour b in sleeping) {
					if (b.enabled && b.gameObject.activeInHierarchy) {
						Engine.Call(b, "OnEnable");
					}
				}
			}
		}

		public T AddComponent<T>() where T : Component, new() {
			T c = new T();
			c.gameObject = this;
			Serializer.Fill(c);
			components.Add(c);
			Engine.components.Add(c);
			Engine.Wake();
			return c;
		}

		public T GetComponent<T>() {
			return components.OfType<T>().FirstOrDefault();
		}

		public Rigidbody2D rigidbody2D {
			get { return GetComponent<Rigidbody2D>(); }
		}

		/// <summary>Calls the method of that name on every component of this object.</summary>
		public void SendMessage(string methodName, object value = null) {
			// A method that no component has is skipped silently here; Unity's default SendMessage
			// logs an error when nothing receives it.
			foreach (Component c in components.ToList()) {
				if (value == null) {
					Engine.Call(c, methodName);
				} else {
					Engine.Call(c, methodName, value);
				}
			}
		}

		public static GameObject Find(string name) {
			return Engine.objects.FirstOrDefault(go => go.name == name && go.activeInHierarchy);
		}

		public static GameObject FindGameObjectWithTag(string tag) {
			return Engine.objects.FirstOrDefault(go => go.tag == tag && go.activeInHierarchy);
		}

		internal GameObject CopyTree(Transform parent) {
			GameObject copy = new GameObject(name);
			copy.tag = tag;
			copy.activeSelf = activeSelf;
			copy.transform.parent = parent;
			copy.transform.position = transform.position;
			copy.transform.localEulerAngles = transform.localEulerAngles;
			foreach (Component c in components) {
				if (c is Transform) {
					continue;
				}
				Component clone = c.Copy();
				clone.gameObject = copy;
				copy.components.Add(clone);
				Engine.components.Add(clone);
			}
			foreach (Transform child in transform) {
				child.gameObject.CopyTree(copy.transform);
			}
			return copy;
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		internal bool awoken, started;

		public override string name {
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public Transform transform {
			get { return gameObject.transform; }
		}

		/// <summary>
		/// Read-only in this stub; Unity's Component.tag can also be set.
		/// </summary>
		public string tag {
			get { return gameObject.tag; }
		}

		public T GetComponent<T>() {
			return gameObject.GetComponent<T>();
		}

		public AudioSource audio {
			get { return GetComponent<AudioSource>(); }
		}

		public Animation animation {
			get { return GetComponent<Animation>(); }
		}

		public Light light {
			get { return GetComponent<Light>(); }
		}

		public Rigidbody2D rigidbody2D {
			get { return GetComponent<Rigidbody2D>(); }
		}

		internal Component Copy() {
			Component c = (Component)MemberwiseClone();
			c.awoken = c.started = false;
			return c;
		}
	}

	public class Behaviour : Component {
		bool isEnabled = true;

		public bool enabled {
			get { return isEnabled; }
			set {
				bool was = isEnabled;
				isEnabled = value;
				if (!was && value && awoken && gameObject.activeInHierarchy) {
					Engine.Call(this, "OnEnable");
				}
			}
		}
	}

	public class MonoBehaviour : Behaviour {
		public void StartCoroutine(IEnumerator routine) {
			Engine.StartCoroutine(this, routine);
		}
	}

	/// <summary>World position and angles only; a child does not move with its parent.</summary>
	public class Transform : Component, IEnumerable {
		Transform parentTransform;
		internal List<Transform> children = new List<Transform>();
		public Vector3 position { get; set; }
		public Vector3 localEulerAngles { get; set; }

		public Transform parent {
			get { return parentTransform; }
			set {
				if (parentTransform != null) {
					parentTransform.children.Remove(this);
				}
				parentTransform = value;
				if (value != null) {
					value.children.Add(this);
				}
			}
		}

		public void Translate(Vector3 translation) {
			position = position + translation;
		}

		public void Translate(float x, float y, float z) {
			Translate(new Vector3(x, y, z));
		}

		public void Rotate(Vector3 eulerAngles) {
			localEulerAngles = localEulerAngles + eulerAngles;
		}

		public IEnumerator GetEnumerator() {
			return children.ToList().GetEnumerator();
		}
	}

	/// <summary>Like the engine's serializer: public strings, lists, arrays and [Serializable] classes are never null.</summary>
	static class Serializer {
		internal static void Fill(object target) {
			for (Type t = target.GetType(); t != null && t != typeof(Object); t = t.BaseType) {
				foreach (var f in t.GetFields(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.DeclaredOnly)) {
					if (f.GetValue(target) != null || f.IsInitOnly) {
						continue;
					}
					Type ft = f.FieldType;
					if (ft == typeof(string)) {
						f.SetValue(target, "");
					} else if (ft.IsArray) {
						f.SetValue(target, Array.CreateInstance(ft.GetElementType(), 0));
					} else if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>)) {
						f.SetValue(target, Activator.CreateInstance(ft));
					} else if (ft.IsClass && !ft.IsGenericType && Attribute.IsDefined(ft, typeof(SerializableAttribute)) && !ft.FullName.StartsWith("System.") && !typeof(Object).IsAssignableFrom(ft)) {
						object value = Activator.CreateInstance(ft);
						Fill(value);
						f.SetValue(target, value);
					}
				}
			}
		}
	}
}
