// Stands in for Unity's value types and Random, with only what the scripts and the stand-ins call.
using System;

namespace UnityEngine {

	public struct Vector3 {

		public float x, y, z;

		static public Vector3 zero = new Vector3(0, 0, 0);

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public Vector3 normalized {
			get {
				float length = (float)Math.Sqrt(x * x + y * y + z * z);
				return length > 0 ? this * (1 / length) : zero;
			}
		}

		static public Vector3 operator + (Vector3 a, Vector3 b) {
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		static public Vector3 operator * (Vector3 a, float d) {
			return new Vector3(a.x * d, a.y * d, a.z * d);
		}
	}

	public struct Quaternion {
		static public Quaternion identity;
	}

	public struct Rect {

		public float x, y, width, height;

		public Rect (float x, float y, float width, float height) {
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public struct Color {

		public float r, g, b;

		static public Color red = new Color(1, 0, 0);
		static public Color green = new Color(0, 1, 0);
		static public Color white = new Color(1, 1, 1);

		public Color (float r, float g, float b) {
			this.r = r;
			this.g = g;
			this.b = b;
		}
	}

	public static class Random {

		// CYBERDROP_SEED, where it is set, makes every run lay out the same
		static string seed = Environment.GetEnvironmentVariable("CYBERDROP_SEED");
		static System.Random numbers = seed == null ? new System.Random() : new System.Random(int.Parse(seed));

		// From min up to max, max left out
		static public int Range (int min, int max) {
			return numbers.Next(min, max);
		}
	}
}
