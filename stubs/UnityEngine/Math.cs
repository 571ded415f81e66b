// A plain stand-in for Unity's engine: the value types and maths that the scripts in src/ call.
using System;

namespace UnityEngine {

	public struct Vector2 {

		public float x, y;

		public Vector2 (float x, float y) {
			this.x = x;
			this.y = y;
		}

		public static Vector2 zero { get { return new Vector2(0, 0); } }

		public static Vector2 operator + (Vector2 a, Vector2 b) { return new Vector2(a.x + b.x, a.y + b.y); }
		public static Vector2 operator * (Vector2 a, float f) { return new Vector2(a.x * f, a.y * f); }
		public static implicit operator Vector3 (Vector2 v) { return new Vector3(v.x, v.y, 0); }
	}

	public struct Vector3 {

		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
		public static Vector3 right { get { return new Vector3(1, 0, 0); } }

		public static float Distance (Vector3 a, Vector3 b) {
			Vector3 d = a - b;
			return Mathf.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
		}

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator * (float f, Vector3 a) { return new Vector3(a.x * f, a.y * f, a.z * f); }
		public static Vector3 operator / (Vector3 a, float f) { return new Vector3(a.x / f, a.y / f, a.z / f); }
		/// <summary>
		/// Every component is compared exactly in this stub, while Unity's Vector3 == also counts
		/// two vectors as equal when they lie within about 1e-5 of each other.
		/// </summary>
		public static bool operator == (Vector3 a, Vector3 b) { return a.x == b.x && a.y == b.y && a.z == b.z; }
		public static bool operator != (Vector3 a, Vector3 b) { return !(a == b); }
		public static implicit operator Vector2 (Vector3 v) { return new Vector2(v.x, v.y); }
	}

	public struct Quaternion {

		public float x, y, z, w;

		public Quaternion (float x, float y, float z, float w) {
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

		public static Quaternion AngleAxis (float angle, Vector3 axis) {
			float half = angle * Mathf.PI / 360;
			Vector3 a = axis / Vector3.Distance(axis, new Vector3(0, 0, 0));
			float s = Mathf.Sin(half);
			return new Quaternion(a.x * s, a.y * s, a.z * s, Mathf.Cos(half));
		}

		// Degrees in [0, 360), as Unity gives them: z, then x, then y.
		public Vector3 eulerAngles { get {
			float ex = (float)Math.Asin(Mathf.Clamp(2 * (w * x - y * z), -1, 1));
			float ey = Mathf.Atan2(2 * (w * y + x * z), 1 - 2 * (x * x + y * y));
			float ez = Mathf.Atan2(2 * (w * z + x * y), 1 - 2 * (x * x + z * z));
			return new Vector3(Degrees(ex), Degrees(ey), Degrees(ez));
		} }

		static float Degrees (float radians) {
			float d = radians * 180 / Mathf.PI % 360;
			return d < 0 ? d + 360 : d;
		}

		public static Quaternion operator * (Quaternion a, Quaternion b) {
			return new Quaternion(
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Vector3 operator * (Quaternion q, Vector3 v) {
			Quaternion r = q * new Quaternion(v.x, v.y, v.z, 0) * new Quaternion(-q.x, -q.y, -q.z, q.w);
			return new Vector3(r.x, r.y, r.z);
		}
	}

	public static class Mathf {

		public const float PI = (float)Math.PI;

		public static float Sqrt (float f) { return (float)Math.Sqrt(f); }
		public static float Atan2 (float y, float x) { return (float)Math.Atan2(y, x); }
		public static float Sin (float f) { return (float)Math.Sin(f); }
		public static float Cos (float f) { return (float)Math.Cos(f); }
		public static float Clamp (float value, float min, float max) { return Math.Max(min, Math.Min(max, value)); }
		public static int RoundToInt (float f) { return (int)Math.Round(f); }
	}

	public struct Color {

		public float r, g, b, a;

		public Color (float r, float g, float b, float a) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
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

		internal bool Contains (Vector2 p) {
			return p.x >= x && p.x < x + width && p.y >= y && p.y < y + height;
		}
	}
}
