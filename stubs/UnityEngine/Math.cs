// Stand-in for the Unity engine's math (not rebuilt): Vector3, Quaternion, Mathf, Color, Rect and
// Random, as Unity defines them (left-handed, y up, z forward; Euler angles applied z, x, then y).
using System;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero => new Vector3 (0, 0, 0);
		public static Vector3 up => new Vector3 (0, 1, 0);
		public static Vector3 forward => new Vector3 (0, 0, 1);

		public float sqrMagnitude => x * x + y * y + z * z;
		public float magnitude => (float)Math.Sqrt (sqrMagnitude);
		/// <summary>
		/// A zero vector gives NaN components here, from dividing by a magnitude of 0; Unity
		/// returns Vector3.zero for vectors of tiny magnitude.
		/// </summary>
		public Vector3 normalized => this / magnitude;

		public static Vector3 operator + (Vector3 a, Vector3 b) => new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator - (Vector3 a, Vector3 b) => new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator * (Vector3 a, float d) => new Vector3 (a.x * d, a.y * d, a.z * d);
		public static Vector3 operator * (float d, Vector3 a) => a * d;
		public static Vector3 operator / (Vector3 a, float d) => new Vector3 (a.x / d, a.y / d, a.z / d);

		public static float Distance (Vector3 a, Vector3 b) => (a - b).magnitude;
		public static Vector3 Cross (Vector3 a, Vector3 b) => new Vector3 (a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
		public static Vector3 Lerp (Vector3 a, Vector3 b, float t) => a + (b - a) * Mathf.Clamp01 (t);

		public override string ToString () => string.Format (System.Globalization.CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		public Quaternion (float x, float y, float z, float w)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion identity => new Quaternion (0, 0, 0, 1);

		public static Quaternion AngleAxis (float angle, Vector3 axis)
		{
			float half = angle * Mathf.Deg2Rad / 2;
			Vector3 v = axis.normalized * (float)Math.Sin (half);
			return new Quaternion (v.x, v.y, v.z, (float)Math.Cos (half));
		}

		public static Quaternion Euler (float x, float y, float z) =>
			AngleAxis (y, Vector3.up) * AngleAxis (x, new Vector3 (1, 0, 0)) * AngleAxis (z, Vector3.forward);

		public static Quaternion Inverse (Quaternion q) => new Quaternion (-q.x, -q.y, -q.z, q.w);

		/// <summary>The rotation whose forward is the given direction and whose up is as near up as it can be.</summary>
		public static Quaternion LookRotation (Vector3 forward, Vector3 up)
		{
			// A zero forward gives NaN here through normalized; Unity logs that the viewing vector
			// is zero and returns the identity rotation.
			Vector3 f = forward.normalized;
			Vector3 r = Vector3.Cross (up, f);
			r = r.sqrMagnitude < 1e-12f ? new Vector3 (1, 0, 0) : r.normalized;
			Vector3 u = Vector3.Cross (f, r);
			float trace = r.x + u.y + f.z;
			if (trace > 0) {
				float s = (float)Math.Sqrt (trace + 1) * 2;
				return new Quaternion ((u.z - f.y) / s, (f.x - r.z) / s, (r.y - u.x) / s, s / 4);
			}
			if (r.x > u.y && r.x > f.z) {
				float s = (float)Math.Sqrt (1 + r.x - u.y - f.z) * 2;
				return new Quaternion (s / 4, (u.x + r.y) / s, (f.x + r.z) / s, (u.z - f.y) / s);
			}
			if (u.y > f.z) {
				float s = (float)Math.Sqrt (1 + u.y - r.x - f.z) * 2;
				return new Quaternion ((u.x + r.y) / s, s / 4, (f.y + u.z) / s, (f.x - r.z) / s);
			}
			float t = (float)Math.Sqrt (1 + f.z - r.x - u.y) * 2;
			return new Quaternion ((f.x + r.z) / t, (f.y + u.z) / t, t / 4, (r.y - u.x) / t);
		}

		public static Quaternion Lerp (Quaternion a, Quaternion b, float t)
		{
			t = Mathf.Clamp01 (t);
			float sign = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w < 0 ? -1 : 1;
			Quaternion q = new Quaternion (a.x + (sign * b.x - a.x) * t, a.y + (sign * b.y - a.y) * t, a.z + (sign * b.z - a.z) * t, a.w + (sign * b.w - a.w) * t);
			float length = (float)Math.Sqrt (q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
			return new Quaternion (q.x / length, q.y / length, q.z / length, q.w / length);
		}

		/// <summary>Euler angles in degrees from 0 to 360, in the order Euler takes them.</summary>
		public Vector3 eulerAngles {
			get {
				Vector3 right = this * new Vector3 (1, 0, 0), up = this * Vector3.up, forward = this * Vector3.forward;
				float pitch = (float)Math.Asin (Math.Clamp (-forward.y, -1, 1));
				float yaw = (float)Math.Atan2 (forward.x, forward.z);
				float roll = (float)Math.Atan2 (right.y, up.y);
				return new Vector3 (Mathf.Repeat (pitch * Mathf.Rad2Deg, 360), Mathf.Repeat (yaw * Mathf.Rad2Deg, 360), Mathf.Repeat (roll * Mathf.Rad2Deg, 360));
			}
		}

		public static Quaternion operator * (Quaternion a, Quaternion b) => new Quaternion (
			a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
			a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
			a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x,
			a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

		public static Vector3 operator * (Quaternion q, Vector3 v)
		{
			Vector3 axis = new Vector3 (q.x, q.y, q.z);
			Vector3 t = Vector3.Cross (axis, v) * 2;
			return v + t * q.w + Vector3.Cross (axis, t);
		}
	}

	public static class Mathf
	{
		public const float Deg2Rad = (float)(Math.PI / 180);
		public const float Rad2Deg = (float)(180 / Math.PI);

		public static float Clamp01 (float value) => Math.Clamp (value, 0, 1);
		public static float Repeat (float t, float length) => t - (float)Math.Floor (t / length) * length;
		public static float Lerp (float a, float b, float t) => a + (b - a) * Clamp01 (t);

		/// <summary>Lerp the shorter way round, for angles in degrees.</summary>
		public static float LerpAngle (float a, float b, float t)
		{
			float delta = Repeat (b - a, 360);
			if (delta > 180) {
				delta -= 360;
			}
			return a + delta * Clamp01 (t);
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color (float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color black => new Color (0, 0, 0, 1);
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect (float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public static class Random
	{
		static readonly System.Random generator = new System.Random ();

		/// <summary>From min up to, not including, max.</summary>
		public static int Range (int min, int max) => generator.Next (min, max);
	}
}
