// Stand-in for the Unity engine (no registry serves it): the maths types that src/ uses, with
// Unity's left-handed axes (x right, y up, z forward).
using System;

namespace UnityEngine
{
	/// <summary>
	/// Unlike Unity's Vector3, this one defines no == operator, so comparisons go through the
	/// default struct Equals, which is exact for each field.
	/// </summary>
	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z = 0f) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 up { get { return new Vector3(0, 1, 0); } }
		public static Vector3 right { get { return new Vector3(1, 0, 0); } }
		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }

		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
		public Vector3 normalized { get { var m = magnitude; return m > 1e-5f ? this / m : new Vector3(0, 0, 0); } }

		public static float Distance(Vector3 a, Vector3 b) { return (a - b).magnitude; }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator -(Vector3 a) { return new Vector3(-a.x, -a.y, -a.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator *(float d, Vector3 a) { return a * d; }
		public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }

		public override string ToString() { return string.Format("({0:F2}, {1:F2}, {2:F2})", x, y, z); }
	}

	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y) { this.x = x; this.y = y; }

		public Vector2 normalized { get { var v = this; v.Normalize(); return v; } }

		public void Normalize()
		{
			var m = (float)Math.Sqrt(x * x + y * y);
			if (m > 1e-5f) { x /= m; y /= m; } else { x = 0; y = 0; }
		}

		public static Vector2 operator +(Vector2 a, Vector2 b) { return new Vector2(a.x + b.x, a.y + b.y); }
		public static Vector2 operator *(Vector2 a, float d) { return new Vector2(a.x * d, a.y * d); }
		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
		public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

		public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

		/// <summary>Turns z degrees about z, then x about x, then y about y, as Unity does.</summary>
		public static Quaternion Euler(float x, float y, float z)
		{
			return Axis(0, 1, 0, y) * Axis(1, 0, 0, x) * Axis(0, 0, 1, z);
		}

		static Quaternion Axis(float ax, float ay, float az, float degrees)
		{
			var h = degrees * Mathf.Deg2Rad / 2;
			var s = (float)Math.Sin(h);
			return new Quaternion(ax * s, ay * s, az * s, (float)Math.Cos(h));
		}

		public static Quaternion operator *(Quaternion a, Quaternion b)
		{
			return new Quaternion(
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
				a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			// v + 2w(q x v) + 2 q x (q x v)
			float tx = 2 * (q.y * v.z - q.z * v.y), ty = 2 * (q.z * v.x - q.x * v.z), tz = 2 * (q.x * v.y - q.y * v.x);
			return new Vector3(
				v.x + q.w * tx + q.y * tz - q.z * ty,
				v.y + q.w * ty + q.z * tx - q.x * tz,
				v.z + q.w * tz + q.x * ty - q.y * tx);
		}
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }

		public bool Contains(Vector2 p) { return p.x >= x && p.x < x + width && p.y >= y && p.y < y + height; }
	}

	public static class Mathf
	{
		public const float Deg2Rad = (float)(Math.PI / 180);
		public const float Rad2Deg = (float)(180 / Math.PI);
	}

	public static class Random
	{
		/// <summary>
		/// A single unseeded System.Random serves the whole run. Its Next throws
		/// ArgumentOutOfRangeException when min exceeds max, which Unity's Random.Range does not.
		/// </summary>
		static readonly System.Random source = new System.Random();

		/// <summary>An int from min up to max, max left out.</summary>
		public static int Range(int min, int max) { return source.Next(min, max); }
	}
}
