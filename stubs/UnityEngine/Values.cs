// A plain stand-in for the Unity engine, written from what src/ calls: its value types, maths,
// random numbers and a fixed time step.
using System;
using System.Globalization;

namespace UnityEngine {
	/// <summary>
	/// Value types, sine and cosine, seeded random numbers and a fixed frame time; a Vector3 prints
	/// with the invariant culture and at most two decimals.
	/// </summary>
	public struct Vector3 {
		public float x;
		public float y;
		public float z;

		public Vector3(float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public Vector3(float x, float y) : this(x, y, 0) {
		}

		public static Vector3 forward => new Vector3(0, 0, 1);

		public static Vector3 operator +(Vector3 a, Vector3 b) {
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator -(Vector3 a, Vector3 b) {
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator *(Vector3 a, float d) {
			return new Vector3(a.x * d, a.y * d, a.z * d);
		}

		public override string ToString() {
			return string.Format(CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##}, {2:0.##})", x, y, z);
		}
	}

	public struct Quaternion {
		public float x;
		public float y;
		public float z;
		public float w;

		public Quaternion(float x, float y, float z, float w) {
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}
	}

	public struct Rect {
		public float x;
		public float y;
		public float width;
		public float height;

		public Rect(float x, float y, float width, float height) {
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public static class Mathf {
		public const float Deg2Rad = (float)(Math.PI / 180);

		public static float Cos(float f) {
			return (float)Math.Cos(f);
		}

		public static float Sin(float f) {
			return (float)Math.Sin(f);
		}
	}

	public static class Random {
		static System.Random random = new System.Random();

		public static int seed {
			set { random = new System.Random(value); }
		}

		/// <summary>From min up to max, max left out.</summary>
		public static int Range(int min, int max) {
			return random.Next(min, max);
		}

		/// <summary>
		/// Max is never returned here, because NextDouble stays below 1; Unity's float Range can
		/// return max.
		/// </summary>
		public static float Range(float min, float max) {
			return min + (float)random.NextDouble() * (max - min);
		}
	}

	public static class Time {
		/// <summary>A fixed step: every frame is 1/64 second.</summary>
		public static float deltaTime => 1f / 64;
	}
}
