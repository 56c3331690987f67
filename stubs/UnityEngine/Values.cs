// Stand-in for Unity (UnityEngine): the value types and static helpers the scripts use.
using System;

namespace UnityEngine
{
	public record struct Color (float r, float g, float b, float a)
	{
		public static Color white => new Color (1, 1, 1, 1);
		public static Color red => new Color (1, 0, 0, 1);
		/// <summary>
		/// Unity's Color.yellow is (1, 0.92, 0.016, 1); here it is pure (1, 1, 0, 1).
		/// </summary>
		public static Color yellow => new Color (1, 1, 0, 1);
		public static Color blue => new Color (0, 0, 1, 1);
		public static Color green => new Color (0, 1, 0, 1);
		public static Color magenta => new Color (1, 0, 1, 1);
		public static Color cyan => new Color (0, 1, 1, 1);
		public static Color black => new Color (0, 0, 0, 1);
	}

	public record struct Vector2 (float x, float y)
	{
		public static Vector2 zero => default;
	}

	public record struct Vector3 (float x, float y, float z)
	{
		public static Vector3 operator + (Vector3 a, Vector3 b) => new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator - (Vector3 a, Vector3 b) => new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
	}

	public record struct Quaternion (float x, float y, float z, float w)
	{
		public static Quaternion identity => new Quaternion (0, 0, 0, 1);
	}

	public record struct Rect (float x, float y, float width, float height);

	public record struct Ray (Vector3 origin, Vector3 direction);

	public struct RaycastHit
	{
	}

	public static class Mathf
	{
		public static float Round (float f) => MathF.Round (f);
		public static float Ceil (float f) => MathF.Ceiling (f);
	}

	public static class Random
	{
		static System.Random generator = new System.Random ();

		public static void InitState (int seed) => generator = new System.Random (seed);

		// The upper bound is excluded.
		public static int Range (int min, int max) => generator.Next (min, max);
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed at 1296 × 720 here, where Unity reports the real window size.
		/// </summary>
		public const int width = 1296;
		public const int height = 720;
	}
}
