// Stands in for the Unity engine's maths types; System.Numerics does the work.
using System;
using N = System.Numerics;

namespace UnityEngine {
	public struct Vector2 {
		public float x, y;

		public Vector2 (float x, float y) {
			this.x = x;
			this.y = y;
		}

		public static Vector2 zero { get { return new Vector2 (0, 0); } }

		public Vector2 normalized {
			get {
				float length = (float)Math.Sqrt (x * x + y * y);
				return length > 0 ? new Vector2 (x / length, y / length) : zero;
			}
		}

		public static Vector2 operator - (Vector2 a, Vector2 b) {
			return new Vector2 (a.x - b.x, a.y - b.y);
		}
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 up { get { return new Vector3 (0, 1, 0); } }
		public static Vector3 left { get { return new Vector3 (-1, 0, 0); } }
		public static Vector3 right { get { return new Vector3 (1, 0, 0); } }
		public static Vector3 forward { get { return new Vector3 (0, 0, 1); } }

		public static implicit operator N.Vector3 (Vector3 v) {
			return new N.Vector3 (v.x, v.y, v.z);
		}

		public static implicit operator Vector3 (N.Vector3 v) {
			return new Vector3 (v.X, v.Y, v.Z);
		}

		public static float Distance (Vector3 a, Vector3 b) {
			return N.Vector3.Distance (a, b);
		}

		public static Vector3 operator + (Vector3 a, Vector3 b) {
			return (N.Vector3)a + (N.Vector3)b;
		}

		public static Vector3 operator - (Vector3 a, Vector3 b) {
			return (N.Vector3)a - (N.Vector3)b;
		}

		public static Vector3 operator * (Vector3 a, float d) {
			return (N.Vector3)a * d;
		}
	}

	public struct Quaternion {
		N.Quaternion q;

		Quaternion (N.Quaternion q) {
			this.q = q;
		}

		public static Quaternion identity { get { return new Quaternion (N.Quaternion.Identity); } }

		public static Quaternion AngleAxis (float angle, Vector3 axis) {
			return new Quaternion (N.Quaternion.CreateFromAxisAngle (N.Vector3.Normalize (axis), angle * MathF.PI / 180));
		}

		// Turns forward to the z axis, with y toward upwards.
		public static Quaternion LookRotation (Vector3 forward, Vector3 upwards) {
			// A zero forward gives NaN here through Normalize; Unity logs a warning and returns
			// the identity instead.
			N.Vector3 z = N.Vector3.Normalize (forward);
			N.Vector3 x = N.Vector3.Normalize (N.Vector3.Cross (upwards, z));
			N.Vector3 y = N.Vector3.Cross (z, x);
			return new Quaternion (N.Quaternion.CreateFromRotationMatrix (new N.Matrix4x4 (x.X, x.Y, x.Z, 0, y.X, y.Y, y.Z, 0, z.X, z.Y, z.Z, 0, 0, 0, 0, 1)));
		}

		public static Quaternion LookRotation (Vector3 forward) {
			return LookRotation (forward, Vector3.up);
		}

		public static Quaternion Slerp (Quaternion a, Quaternion b, float t) {
			return new Quaternion (N.Quaternion.Slerp (a.q, b.q, Mathf.Clamp (t, 0, 1)));
		}

		public static Quaternion Inverse (Quaternion rotation) {
			return new Quaternion (N.Quaternion.Inverse (rotation.q));
		}

		// Degrees from 0 to 360 about x (pitch), y (yaw) and z (roll).
		public Vector3 eulerAngles {
			get {
				Vector3 f = this * Vector3.forward, u = this * Vector3.up, r = this * Vector3.right;
				return new Vector3 (Degrees (Math.Asin (Math.Clamp (-f.y, -1, 1))), Degrees (Math.Atan2 (f.x, f.z)), Degrees (Math.Atan2 (r.y, u.y)));
			}
		}

		static float Degrees (double radians) {
			return (float)((radians * 180 / Math.PI + 360) % 360);
		}

		// Applies b, then a.
		public static Quaternion operator * (Quaternion a, Quaternion b) {
			return new Quaternion (a.q * b.q);
		}

		public static Vector3 operator * (Quaternion rotation, Vector3 point) {
			return N.Vector3.Transform (point, rotation.q);
		}
	}

	public static class Mathf {
		public static int FloorToInt (float f) {
			return (int)Math.Floor (f);
		}

		public static float Clamp (float value, float min, float max) {
			return value < min ? min : value > max ? max : value;
		}
	}

	public struct Rect {
		public float x, y, width, height;

		public Rect (float x, float y, float width, float height) {
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public bool Contains (Vector2 point) {
			return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
		}
	}

	public struct Color {
		public float r, g, b, a;

		public Color (float r, float g, float b, float a) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color red { get { return new Color (1, 0, 0, 1); } }
	}

	public static class Random {
		static System.Random random = new System.Random ();

		// The upper bound is excluded.
		public static int Range (int min, int max) {
			// System.Random.Next throws when min is greater than max, whereas Unity swaps the two
			// bounds.
			return random.Next (min, max);
		}
	}
}
