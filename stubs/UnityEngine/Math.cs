// Stand-in of the engine's math types: vectors, rotations, Mathf and a seedable Random.
using System;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator +(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator -(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}
	}

	// Nothing here turns: every rotation is the identity.
	public struct Quaternion
	{
		public static Quaternion identity => new Quaternion();
	}

	public static class Mathf
	{
		// Halves round to even, as in the engine.
		public static int RoundToInt(float f)
		{
			return (int)Math.Round(f);
		}

		public static int CeilToInt(float f)
		{
			return (int)Math.Ceiling(f);
		}

		public static float Floor(float f)
		{
			return (float)Math.Floor(f);
		}

		public static float Pow(float f, float p)
		{
			return (float)Math.Pow(f, p);
		}
	}

	public static class Random
	{
		static System.Random generator = new System.Random();

		public static float value => (float)generator.NextDouble();

		public static void InitState(int seed)
		{
			generator = new System.Random(seed);
		}
	}
}
