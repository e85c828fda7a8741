// Stand-in for the Unity engine, which can't be had here: vectors, rotations, rects and colours,
// with only the members that the game's scripts and the start program use.

using System;
using System.Globalization;

namespace UnityEngine {

	public struct Vector2 {

		public float x, y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "({0:0.00}, {1:0.00})", x, y); }
	}

	public struct Vector3 {

		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero { get { return new Vector3(0f, 0f, 0f); } }

		public float sqrMagnitude { get { return x * x + y * y + z * z; } }
		public float magnitude { get { return (float)Math.Sqrt(sqrMagnitude); } }

		//	A vector too short to have a direction normalizes to zero.
		public Vector3 normalized { get { return magnitude > 1e-5f ? this * (1f / magnitude) : zero; } }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }

		//	t is clamped to 0..1.
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
		{
			t = Math.Clamp(t, 0f, 1f);
			return a + (b - a) * t;
		}

		public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "({0:0.00}, {1:0.00}, {2:0.00})", x, y, z); }
	}

	public struct Quaternion {

		public float x, y, z, w;

		public static Quaternion identity { get { return new Quaternion { w = 1f }; } }

		//	Turns the z axis to the given direction, about y (yaw) then x (pitch), keeping y up.
		public static Quaternion LookRotation(Vector3 forward)
		{
			Vector3 f = forward.normalized;
			double yaw = Math.Atan2(f.x, f.z) / 2, pitch = -Math.Asin(f.y) / 2;
			return new Quaternion {
				x = (float)(Math.Cos(yaw) * Math.Sin(pitch)),
				y = (float)(Math.Sin(yaw) * Math.Cos(pitch)),
				z = (float)(-Math.Sin(yaw) * Math.Sin(pitch)),
				w = (float)(Math.Cos(yaw) * Math.Cos(pitch))
			};
		}

		//	The z axis turned by this rotation.
		internal Vector3 forward { get { return new Vector3(2 * (x * z + w * y), 2 * (y * z - w * x), 1 - 2 * (x * x + y * y)); } }
	}

	public struct Rect {

		public float x, y, width, height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "(x {0:0}, y {1:0}, width {2:0}, height {3:0})", x, y, width, height); }
	}

	public struct Color {

		public float r, g, b, a;

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color magenta { get { return new Color(1f, 0f, 1f, 1f); } }
		public static Color green { get { return new Color(0f, 1f, 0f, 1f); } }
	}

	public static class Mathf {
		public static float Abs(float f) { return Math.Abs(f); }
		public static int Abs(int value) { return Math.Abs(value); }
	}

	public static class Random {

		private static readonly System.Random random = new System.Random();

		//	The upper bound is excluded.
		public static int Range(int min, int max) { return random.Next(min, max); }
	}
}
