// Stand-in for the Unity engine (UnityEngine): audio, animation, sprites, 2D bodies and colliders, cameras.
// Plain parts: they remember what the scripts set; nothing is heard, drawn or simulated.
using System.Linq;

namespace UnityEngine {

	/// <summary>Named blank placeholder for a sound asset.</summary>
	public sealed class AudioClip : Object {
	}

	/// <summary>Named blank placeholder for a sprite asset.</summary>
	public sealed class Sprite : Object {
	}

	/// <summary>Named blank placeholder for a texture asset.</summary>
	public sealed class Texture2D : Object {
	}

	public sealed class AudioSource : Behaviour {
		public AudioClip lastPlayed;
		public bool mute { get; set; }
		public float volume { get; set; } = 1f;

		public void PlayOneShot(AudioClip clip) {
			lastPlayed = clip;
		}

		public void Stop() {
			lastPlayed = null;
		}
	}

	/// <summary>The legacy animation component: remembers the clip playing.</summary>
	public sealed class Animation : Behaviour {
		public string clip;
		public string playing;

		public void Play() {
			playing = clip;
		}

		public void Play(string animation) {
			playing = animation;
		}

		public bool IsPlaying(string animation) {
			return playing == animation;
		}

		public void CrossFade(string animation, float fadeLength) {
			playing = animation;
		}
	}

	public sealed class Light : Behaviour {
		public float intensity { get; set; } = 1f;
	}

	public sealed class Camera : Behaviour {
		public static Camera main {
			get { return Engine.Objects.Where(go => go.tag == "MainCamera").Select(go => go.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled); }
		}

		/// <summary>Screen and world share one plane here.</summary>
		public Vector3 ScreenToWorldPoint(Vector3 position) {
			return position;
		}
	}

	public sealed class SpriteRenderer : Component {
		public Color color { get; set; } = Color.white;
		public Sprite sprite { get; set; }
		public bool enabled { get; set; } = true;
	}

	public sealed class ParticleSystem : Component {
		public Color startColor { get; set; }
	}

	/// <summary>Keeps a velocity; there is no physics step.</summary>
	public sealed class Rigidbody2D : Component {
		public Vector2 velocity { get; set; }

		public void AddForce(Vector2 force) {
			velocity = new Vector2(velocity.x + force.x, velocity.y + force.y);
		}
	}

	public class Collision2D {
		public GameObject gameObject { get; set; }
	}

	/// <summary>A unit square centred at its object's position.</summary>
	public class Collider2D : Behaviour {
		internal bool Contains(Vector2 point) {
			Vector3 p = transform.position;
			return System.Math.Abs(point.x - p.x) <= 0.5f && System.Math.Abs(point.y - p.y) <= 0.5f;
		}
	}

	public struct RaycastHit2D {
		public Collider2D collider { get; internal set; }

		public Transform transform {
			get { return collider == null ? null : collider.transform; }
		}

		public static implicit operator bool(RaycastHit2D hit) {
			return hit.collider != null;
		}
	}

	public struct RaycastHit {
	}

	public static class Physics2D {
		/// <summary>The active collider under the origin point.</summary>
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance = float.PositiveInfinity) {
			Collider2D hit = Engine.Objects.SelectMany(go => go.components).OfType<Collider2D>().FirstOrDefault(c => c.enabled && c.Contains(origin));
			return new RaycastHit2D { collider = hit };
		}
	}
}
