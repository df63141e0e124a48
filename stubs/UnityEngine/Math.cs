// Stand-in for Unity's math types (Vector2, Vector3, Quaternion, Matrix4x4, Rect, Color, Mathf, Random):
// only the members the game, the example and the tests call, as Unity documents them.
using System;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static Vector2 zero => new Vector2(0, 0);
		public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y);
		public override string ToString() => $"({x:0.0}, {y:0.0})";
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero => new Vector3(0, 0, 0);
		public static Vector3 up => new Vector3(0, 1, 0);
		public static Vector3 down => new Vector3(0, -1, 0);
		public static Vector3 forward => new Vector3(0, 0, 1);
		public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);
		public Vector3 normalized { get { float m = magnitude; return m > 1e-5f ? this / m : zero; } }
		public static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
		public static Vector3 Cross(Vector3 a, Vector3 b) => new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator -(Vector3 a) => new Vector3(-a.x, -a.y, -a.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public static Vector3 operator *(float d, Vector3 a) => a * d;
		public static Vector3 operator /(Vector3 a, float d) => new Vector3(a.x / d, a.y / d, a.z / d);
		public override string ToString() => $"({x:0.00}, {y:0.00}, {z:0.00})";
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		public static Quaternion identity => new Quaternion(0, 0, 0, 1);

		static Quaternion Axis(Vector3 axis, float degrees)
		{
			float h = degrees * Mathf.Deg2Rad / 2, s = (float)Math.Sin(h);
			return new Quaternion(axis.x * s, axis.y * s, axis.z * s, (float)Math.Cos(h));
		}

		// Unity's order: around z, then x, then y.
		public static Quaternion Euler(float x, float y, float z) =>
			Axis(Vector3.up, y) * Axis(new Vector3(1, 0, 0), x) * Axis(Vector3.forward, z);
		public static Quaternion Euler(Vector3 e) => Euler(e.x, e.y, e.z);

		public static Quaternion Inverse(Quaternion q) => new Quaternion(-q.x, -q.y, -q.z, q.w);

		// The rotation that looks along forward with the world's up kept up.
		public static Quaternion LookRotation(Vector3 forward)
		{
			Vector3 f = forward.normalized;
			return Euler(-(float)Math.Asin(Math.Clamp(f.y, -1, 1)) * Mathf.Rad2Deg, (float)Math.Atan2(f.x, f.z) * Mathf.Rad2Deg, 0);
		}

		public Vector3 eulerAngles
		{
			get
			{
				float m12 = 2 * (y * z - x * w), m02 = 2 * (x * z + y * w), m22 = 1 - 2 * (x * x + y * y);
				float m10 = 2 * (x * y + z * w), m11 = 1 - 2 * (x * x + z * z);
				return new Vector3(Deg((float)Math.Asin(Math.Clamp(-m12, -1, 1))), Deg((float)Math.Atan2(m02, m22)), Deg((float)Math.Atan2(m10, m11)));
			}
		}

		static float Deg(float radians) => Mathf.Repeat(radians * Mathf.Rad2Deg, 360);

		public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
			a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
			a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
			a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
			a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			Vector3 u = new Vector3(q.x, q.y, q.z);
			Vector3 t = 2 * Vector3.Cross(u, v);
			return v + q.w * t + Vector3.Cross(u, t);
		}
	}

	// Only scaling matrices are made by the game, so the stand-in keeps the diagonal.
	public struct Matrix4x4
	{
		public float m00, m11;
		public static Matrix4x4 identity => Scale(new Vector3(1, 1, 1));
		public static Matrix4x4 Scale(Vector3 v) => new Matrix4x4 { m00 = v.x, m11 = v.y };
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public Vector2 center => new Vector2(x + width / 2, y + height / 2);
		public bool Contains(Vector2 p) => p.x >= x && p.x < x + width && p.y >= y && p.y < y + height;
		public override string ToString() => $"({x:0}, {y:0}, {width:0}x{height:0})";
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color white => new Color(1, 1, 1, 1);
		public static Color black => new Color(0, 0, 0, 1);
		public static Color red => new Color(1, 0, 0, 1);
		public static Color yellow => new Color(1, 0.92f, 0.016f, 1);
	}

	public static class Mathf
	{
		public const float Deg2Rad = (float)(Math.PI / 180), Rad2Deg = (float)(180 / Math.PI);
		public static float Clamp(float value, float min, float max) => Math.Clamp(value, min, max);
		public static float Clamp01(float v) => Math.Clamp(v, 0, 1);
		/// <summary>
		/// Unity clamps this result to the range 0 to length, but this stub returns the raw
		/// difference, so float rounding can give a value of exactly length.
		/// </summary>
		public static float Repeat(float t, float length) => t - (float)Math.Floor(t / length) * length;
		public static float Lerp(float a, float b, float t) => a + (b - a) * Clamp01(t);
		public static float LerpAngle(float a, float b, float t)
		{
			float delta = Repeat(b - a, 360);
			if (delta > 180) delta -= 360;
			return a + delta * Clamp01(t);
		}
		public static float Round(float f) => (float)Math.Round(f);
		public static int CeilToInt(float f) => (int)Math.Ceiling(f);
	}

	// Seeded at each start of the engine, so that runs repeat exactly.
	public static class Random
	{
		internal static System.Random rng = new System.Random(0);
		/// <summary>
		/// Both value and the float Range draw from NextDouble, which stays below 1, so they never
		/// return 1 or max. Unity documents both ranges as inclusive of their upper end.
		/// </summary>
		public static float value => (float)rng.NextDouble();
		public static int Range(int min, int max) => max <= min ? min : rng.Next(min, max);
		public static float Range(float min, float max) => min + (max - min) * (float)rng.NextDouble();
	}
}
