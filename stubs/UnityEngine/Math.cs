// Stand-in for the Unity engine's value types and maths: vectors, colours, rects, Mathf and Random.
using System;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y) { this.x = x; this.y = y; }

		public static Vector2 operator *(Vector2 v, float d) { return new Vector2(v.x * d, v.y * d); }

		public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }

		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y) : this(x, y, 0) { }

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }

		public static Vector3 one { get { return new Vector3(1, 1, 1); } }

		public static Vector3 operator *(Vector3 v, float d) { return new Vector3(v.x * d, v.y * d, v.z * d); }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }

		public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
		{
			float dx = target.x - current.x, dy = target.y - current.y, dz = target.z - current.z;
			float distance = (float)Math.Sqrt(dx * dx + dy * dy + dz * dz);
			if (distance <= maxDistanceDelta || distance == 0) return target;
			float f = maxDistanceDelta / distance;
			return new Vector3(current.x + dx * f, current.y + dy * f, current.z + dz * f);
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b) : this(r, g, b, 1f) { }

		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }

		public static Color white { get { return new Color(1, 1, 1); } }

		public static Color black { get { return new Color(0, 0, 0); } }

		public static Color red { get { return new Color(1, 0, 0); } }
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }

		public Vector2 size { get { return new Vector2(width, height); } }
	}

	public static class Mathf
	{
		public static float PingPong(float t, float length)
		{
			t = t - (float)Math.Floor(t / (length * 2)) * length * 2;
			return length - Math.Abs(t - length);
		}

		public static float MoveTowards(float current, float target, float maxDelta)
		{
			if (Math.Abs(target - current) <= maxDelta) return target;
			return current + Math.Sign(target - current) * maxDelta;
		}

		public static float Lerp(float a, float b, float t) { return a + (b - a) * Math.Clamp(t, 0f, 1f); }

		public static int Min(int a, int b) { return Math.Min(a, b); }

		public static float Min(float a, float b) { return Math.Min(a, b); }

		public static float Max(float a, float b) { return Math.Max(a, b); }

		public static int Max(params int[] values) { return values.Length == 0 ? 0 : System.Linq.Enumerable.Max(values); }

		public static int Abs(int value) { return Math.Abs(value); }

		public static float Abs(float f) { return Math.Abs(f); }

		public static float Pow(float f, float p) { return (float)Math.Pow(f, p); }

		public static int RoundToInt(float f) { return (int)Math.Round(f); }
	}

	public static class Random
	{
		static System.Random generator = new System.Random();

		// Seeds the generator, so that a run or a test repeats the same draws.
		public static void InitState(int seed) { generator = new System.Random(seed); }

		// The maximum is excluded.
		public static int Range(int min, int max) { return max <= min ? min : generator.Next(min, max); }

		/// <summary>
		/// This stub never returns max itself, unlike Unity's float Range, which includes both
		/// ends.
		/// </summary>
		public static float Range(float min, float max) { return min + (float)generator.NextDouble() * (max - min); }
	}

	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

	public enum RuntimePlatform { Android, IPhonePlayer }

	public enum TextureFormat { ARGB32 }

	/// <summary>
	/// Only these languages, in their own order, so the numbers behind the names differ from
	/// Unity's enum.
	/// </summary>
	public enum SystemLanguage
	{
		Arabic, Chinese, English, French, German, Indonesian, Italian, Japanese, Korean, Portuguese,
		Russian, Spanish, Thai, Turkish, Vietnamese, ChineseSimplified, ChineseTraditional
	}
}
