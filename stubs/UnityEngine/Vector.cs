// Stand-in for the Unity engine: vectors, rotations and Mathf. Only what the fighters call.
namespace UnityEngine
{
	public struct Vector2
	{
		public float x;
		public float y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}
	}

	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public float magnitude => (float)System.Math.Sqrt(x * x + y * y + z * z);

		public static Vector3 operator -(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}
	}

	/// <summary>
	/// Empty, unlike Unity's, which holds x, y, z and w.
	/// </summary>
	public struct Quaternion
	{
	}

	public static class Mathf
	{
		public static float Sign(float f)
		{
			return f >= 0 ? 1f : -1f;
		}
	}
}
