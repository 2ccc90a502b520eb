// Stand-in for Unity's value types, random numbers and log.
using System;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;

		public Vector2 (float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public float magnitude => (float)Math.Sqrt (x * x + y * y);

		public static Vector2 Scale (Vector2 a, Vector2 b) => new Vector2 (a.x * b.x, a.y * b.y);

		public static Vector2 operator + (Vector2 a, Vector2 b) => new Vector2 (a.x + b.x, a.y + b.y);

		public static Vector2 operator - (Vector2 a, Vector2 b) => new Vector2 (a.x - b.x, a.y - b.y);

		public static implicit operator Vector3 (Vector2 v) => new Vector3 (v.x, v.y, 0);

		public static implicit operator Vector2 (Vector3 v) => new Vector2 (v.x, v.y);

		public override string ToString () => FormattableString.Invariant ($"({x:0.##}, {y:0.##})");
	}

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
		public static Vector3 one => new Vector3 (1, 1, 1);

		public static Vector3 operator + (Vector3 a, Vector3 b) => new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);

		public static Vector3 operator - (Vector3 a, Vector3 b) => new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);

		public override string ToString () => FormattableString.Invariant ($"({x:0.##}, {y:0.##}, {z:0.##})");
	}

	// Rotations are not simulated: only the identity is ever asked for.
	public struct Quaternion
	{
		public static Quaternion identity => new Quaternion ();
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

		public static Color gray => new Color (0.5f, 0.5f, 0.5f, 1);

		public static Color white => new Color (1, 1, 1, 1);
	}

	public struct Ray
	{
		public Vector3 origin, direction;

		public Ray (Vector3 origin, Vector3 direction)
		{
			this.origin = origin;
			this.direction = direction;
		}
	}

	public struct RaycastHit
	{
		public Transform transform;
	}

	/// <summary>
	/// Holds no fields here, unlike Unity's, which carries point, normal, collider and distance.
	/// </summary>
	public struct RaycastHit2D
	{
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random ();

		public static int Range (int min, int max) => random.Next (min, max);
	}

	public static class Debug
	{
		/// <summary>
		/// Writes to standard output, which the tests capture; Unity's Debug.Log goes to the editor
		/// console and player log.
		/// </summary>
		public static void Log (object message) => Console.WriteLine (message);
	}
}
