// Stand-in for the Unity engine (UnityEngine): vectors, colours and the maths helpers the scripts use.
using System;

namespace UnityEngine {

	/// <summary>
	/// Plain value types and static helpers for vectors, colours, clamping, seeded random numbers
	/// and built-in layer names.
	/// </summary>
	public struct Vector2 {
		public float x, y;

		public Vector2(float x, float y) {
			this.x = x;
			this.y = y;
		}

		public static Vector2 zero {
			get { return new Vector2(0, 0); }
		}

		public static float SqrMagnitude(Vector2 a) {
			return a.x * a.x + a.y * a.y;
		}

		public static Vector2 operator *(Vector2 a, float d) {
			return new Vector2(a.x * d, a.y * d);
		}

		public static Vector2 operator /(Vector2 a, float d) {
			return new Vector2(a.x / d, a.y / d);
		}

		public static implicit operator Vector2(Vector3 v) {
			return new Vector2(v.x, v.y);
		}
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3(float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 left { get { return new Vector3(-1, 0, 0); } }
		public static Vector3 right { get { return new Vector3(1, 0, 0); } }
		public static Vector3 up { get { return new Vector3(0, 1, 0); } }
		public static Vector3 down { get { return new Vector3(0, -1, 0); } }
		public static Vector3 back { get { return new Vector3(0, 0, -1); } }

		public float sqrMagnitude {
			get { return x * x + y * y + z * z; }
		}

		public void Normalize() {
			// A vector of any nonzero length is scaled to length 1, where Unity sets one shorter
			// than about 1e-5 to zero.
			float length = (float)Math.Sqrt(sqrMagnitude);
			if (length > 0) {
				x /= length;
				y /= length;
				z /= length;
			}
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) {
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator -(Vector3 a, Vector3 b) {
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator -(Vector3 a) {
			return new Vector3(-a.x, -a.y, -a.z);
		}

		public static Vector3 operator *(Vector3 a, float d) {
			return new Vector3(a.x * d, a.y * d, a.z * d);
		}

		public override string ToString() {
			// Prints the default float text, where Unity rounds each part to a fixed number of
			// decimals.
			return "(" + x + ", " + y + ", " + z + ")";
		}
	}

	public struct Quaternion {
		public float w;

		public static Quaternion identity {
			get { return new Quaternion { w = 1 }; }
		}
	}

	public struct Color {
		public float r, g, b, a;

		public Color(float r, float g, float b, float a = 1f) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color red { get { return new Color(1, 0, 0); } }
		public static Color cyan { get { return new Color(0, 1, 1); } }
		public static Color blue { get { return new Color(0, 0, 1); } }
		public static Color green { get { return new Color(0, 1, 0); } }
		public static Color yellow { get { return new Color(1, 0.92f, 0.016f); } }
		public static Color white { get { return new Color(1, 1, 1); } }

		public static bool operator ==(Color a, Color b) {
			// Compares exactly, where Unity treats colours within a small tolerance as equal.
			return a.r == b.r && a.g == b.g && a.b == b.b && a.a == b.a;
		}

		public static bool operator !=(Color a, Color b) {
			return !(a == b);
		}
	}

	public static class Mathf {
		public static int Abs(int value) {
			return Math.Abs(value);
		}

		/// <summary>Below min gives min, else above max gives max, in that order.</summary>
		public static float Clamp(float value, float min, float max) {
			if (value < min) {
				value = min;
			} else if (value > max) {
				value = max;
			}
			return value;
		}

		public static float Lerp(float a, float b, float t) {
			return a + (b - a) * Clamp(t, 0f, 1f);
		}

		public static int Min(int a, int b) {
			return Math.Min(a, b);
		}

		public static float Sqrt(float value) {
			return (float)Math.Sqrt(value);
		}
	}

	public static class Random {
		static System.Random generator = new System.Random();

		public static int seed {
			set { generator = new System.Random(value); }
		}

		/// <summary>The integer form never returns max.</summary>
		public static int Range(int min, int max) {
			return max <= min ? min : generator.Next(min, max);
		}

		public static float Range(float min, float max) {
			return min + (float)generator.NextDouble() * (max - min);
		}

		public static int RandomRange(int min, int max) {
			return Range(min, max);
		}
	}

	public struct LayerMask {
		static readonly string[] builtIn = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI" };

		public static int NameToLayer(string layerName) {
			return Array.IndexOf(builtIn, layerName);
		}
	}
}
