// Stand-in for Unity's engine, not the real thing: the value types the scripts use.
using System;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 up => new Vector3(0, 1, 0);
		internal static Vector3 forward => new Vector3(0, 0, 1);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * Math.Clamp(t, 0f, 1f);
		internal float magnitude => MathF.Sqrt(x * x + y * y + z * z);
		/// <summary>
		/// Unity prints a fixed number of decimals; this rounds each part to two places in shortest
		/// invariant form, as (5, 0, 0.5), and adding 0f turns -0 into 0.
		/// </summary>
		public override string ToString() => FormattableString.Invariant($"({Shown(x)}, {Shown(y)}, {Shown(z)})");
		static float Shown(float f) => MathF.Round(f, 2) + 0f;
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		/// <summary>
		/// Any index but 0 gives y here, while Unity throws for indices other than 0 and 1.
		/// </summary>
		public float this[int i]
		{
			get => i == 0 ? x : y;
			set { if (i == 0) x = value; else y = value; }
		}
	}

	/// <summary>A rotation; Euler angles in degrees, applied z, then x, then y, as Unity applies them.</summary>
	public struct Quaternion
	{
		public float x, y, z, w;
		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		internal static Quaternion identity => new Quaternion(0, 0, 0, 1);

		public static Quaternion Euler(float x, float y, float z)
		{
			double r = Math.PI / 360;
			double cx = Math.Cos(x * r), sx = Math.Sin(x * r), cy = Math.Cos(y * r), sy = Math.Sin(y * r), cz = Math.Cos(z * r), sz = Math.Sin(z * r);
			return new Quaternion((float)(cy * sx * cz + sy * cx * sz), (float)(sy * cx * cz - cy * sx * sz),
				(float)(cy * cx * sz - sy * sx * cz), (float)(cy * cx * cz + sy * sx * sz));
		}

		public Vector3 eulerAngles
		{
			get
			{
				double m12 = 2.0 * (y * z - x * w), ex = Math.Asin(Math.Clamp(-m12, -1, 1)), ey, ez;
				if (Math.Abs(m12) < 0.999999)
				{
					ey = Math.Atan2(2.0 * (x * z + y * w), 1 - 2.0 * (x * x + y * y));
					ez = Math.Atan2(2.0 * (x * y + z * w), 1 - 2.0 * (x * x + z * z));
				}
				else
				{
					ey = Math.Atan2(-2.0 * (x * z - y * w), 1 - 2.0 * (y * y + z * z));
					ez = 0;
				}
				return new Vector3(Degrees(ex), Degrees(ey), Degrees(ez));
			}
			set { this = Euler(value.x, value.y, value.z); }
		}

		static float Degrees(double radians)
		{
			// Rounding to four places is the stub's own, so a yaw of 270 reads back as 270 and not
			// as a near value.
			double d = Math.Round(radians * 180 / Math.PI, 4) % 360;
			return (float)(d < 0 ? d + 360 : d);
		}

		public static Quaternion Lerp(Quaternion a, Quaternion b, float t)
		{
			t = Math.Clamp(t, 0f, 1f);
			float s = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w < 0 ? -1 : 1;
			Quaternion q = new Quaternion(a.x + (s * b.x - a.x) * t, a.y + (s * b.y - a.y) * t, a.z + (s * b.z - a.z) * t, a.w + (s * b.w - a.w) * t);
			float n = MathF.Sqrt(q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
			return new Quaternion(q.x / n, q.y / n, q.z / n, q.w / n);
		}

		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			// v + 2w(u x v) + 2u x (u x v), with u the vector part.
			Vector3 u = new Vector3(q.x, q.y, q.z);
			Vector3 t = Cross(u, v) * 2;
			return v + t * q.w + Cross(u, t);
		}

		static Vector3 Cross(Vector3 a, Vector3 b) => new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		internal bool Contains(float px, float py) => px >= x && px < x + width && py >= y && py < y + height;
	}

	public static class Mathf
	{
		public const float Rad2Deg = 57.29578f;
		public static float Atan2(float y, float x) => MathF.Atan2(y, x);
	}

	public static class Random
	{
		static readonly System.Random generator = new System.Random();
		/// <summary>A whole number from min up to, but not including, max.</summary>
		public static int Range(int min, int max) => generator.Next(min, max);
	}
}
