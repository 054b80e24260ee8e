// Stand-in for Unity's math types (vectors, quaternions, bounds, Mathf, Random), written from the game's calls
// so that its scripts run outside Unity.
using System;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x;
		public float y;

		public Vector2(float in_x, float in_y)
		{
			x = in_x;
			y = in_y;
		}

		public static Vector2 zero { get { return new Vector2(0.0f, 0.0f); } }
		public static Vector2 left { get { return new Vector2(-1.0f, 0.0f); } }
		public static Vector2 right { get { return new Vector2(1.0f, 0.0f); } }
		public static Vector2 up { get { return new Vector2(0.0f, 1.0f); } }
		public static Vector2 down { get { return new Vector2(0.0f, -1.0f); } }

		public static Vector2 operator -(Vector2 in_a, Vector2 in_b)
		{
			return new Vector2(in_a.x - in_b.x, in_a.y - in_b.y);
		}

		public override string ToString()
		{
			return string.Format("({0:F2}, {1:F2})", x, y);
		}
	}

	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public Vector3(float in_x, float in_y, float in_z)
		{
			x = in_x;
			y = in_y;
			z = in_z;
		}

		public static Vector3 zero { get { return new Vector3(0.0f, 0.0f, 0.0f); } }
		public static Vector3 one { get { return new Vector3(1.0f, 1.0f, 1.0f); } }
		public static Vector3 up { get { return new Vector3(0.0f, 1.0f, 0.0f); } }
		public static Vector3 down { get { return new Vector3(0.0f, -1.0f, 0.0f); } }
		public static Vector3 forward { get { return new Vector3(0.0f, 0.0f, 1.0f); } }

		/// <summary>
		/// Any index other than 0 or 1 reads or writes z here, while Unity's Vector3 indexer is
		/// public and throws IndexOutOfRangeException for an index outside 0 to 2.
		/// </summary>
		internal float this[int in_axis]
		{
			get { return in_axis == 0 ? x : in_axis == 1 ? y : z; }
			set
			{
				if (in_axis == 0) x = value;
				else if (in_axis == 1) y = value;
				else z = value;
			}
		}

		public float sqrMagnitude
		{
			get { return Dot(this, this); }
		}

		public float magnitude
		{
			get { return (float)Math.Sqrt(sqrMagnitude); }
		}

		public Vector3 normalized
		{
			get { float length = magnitude; return length > 1e-5f ? this / length : zero; }
		}

		public static float Dot(Vector3 in_a, Vector3 in_b)
		{
			return in_a.x * in_b.x + in_a.y * in_b.y + in_a.z * in_b.z;
		}

		public static Vector3 Cross(Vector3 in_a, Vector3 in_b)
		{
			return new Vector3(in_a.y * in_b.z - in_a.z * in_b.y, in_a.z * in_b.x - in_a.x * in_b.z, in_a.x * in_b.y - in_a.y * in_b.x);
		}

		public static Vector3 Scale(Vector3 in_a, Vector3 in_b)
		{
			return new Vector3(in_a.x * in_b.x, in_a.y * in_b.y, in_a.z * in_b.z);
		}

		public static Vector3 operator +(Vector3 in_a, Vector3 in_b) { return new Vector3(in_a.x + in_b.x, in_a.y + in_b.y, in_a.z + in_b.z); }
		public static Vector3 operator -(Vector3 in_a, Vector3 in_b) { return new Vector3(in_a.x - in_b.x, in_a.y - in_b.y, in_a.z - in_b.z); }
		public static Vector3 operator -(Vector3 in_a) { return new Vector3(-in_a.x, -in_a.y, -in_a.z); }
		public static Vector3 operator *(Vector3 in_a, float in_d) { return new Vector3(in_a.x * in_d, in_a.y * in_d, in_a.z * in_d); }
		public static Vector3 operator *(float in_d, Vector3 in_a) { return in_a * in_d; }
		public static Vector3 operator /(Vector3 in_a, float in_d) { return new Vector3(in_a.x / in_d, in_a.y / in_d, in_a.z / in_d); }

		public override string ToString()
		{
			return string.Format("({0:F2}, {1:F2}, {2:F2})", x, y, z);
		}
	}

	public struct Quaternion
	{
		public float x;
		public float y;
		public float z;
		public float w;

		public Quaternion(float in_x, float in_y, float in_z, float in_w)
		{
			x = in_x;
			y = in_y;
			z = in_z;
			w = in_w;
		}

		public static Quaternion identity { get { return new Quaternion(0.0f, 0.0f, 0.0f, 1.0f); } }

		/// <summary>
		/// Rotates about z, then x, then y, as Unity does; angles in degrees.
		/// </summary>
		public static Quaternion Euler(Vector3 in_euler)
		{
			Quaternion result = identity;
			int[] order = { 1, 0, 2 };
			foreach (int axis in order)
			{
				double half = in_euler[axis] * Math.PI / 360.0;
				Vector3 vector = Vector3.zero;
				vector[axis] = (float)Math.Sin(half);
				result = result * new Quaternion(vector.x, vector.y, vector.z, (float)Math.Cos(half));
			}
			return result;
		}

		public Vector3 eulerAngles
		{
			get
			{
				double pitch = Math.Asin(Math.Clamp(2.0 * (w * x - y * z), -1.0, 1.0));
				double yaw = Math.Atan2(2.0 * (w * y + x * z), 1.0 - 2.0 * (x * x + y * y));
				double roll = Math.Atan2(2.0 * (w * z + x * y), 1.0 - 2.0 * (x * x + z * z));
				return new Vector3(Degrees(pitch), Degrees(yaw), Degrees(roll));
			}
		}

		private static float Degrees(double in_radians)
		{
			double degrees = Math.Round(in_radians * 180.0 / Math.PI, 4);
			return (float)(degrees < 0.0 ? degrees + 360.0 : degrees);
		}

		public static Quaternion Inverse(Quaternion in_rotation)
		{
			return new Quaternion(-in_rotation.x, -in_rotation.y, -in_rotation.z, in_rotation.w);
		}

		public static Quaternion operator *(Quaternion in_a, Quaternion in_b)
		{
			return new Quaternion(
				in_a.w * in_b.x + in_a.x * in_b.w + in_a.y * in_b.z - in_a.z * in_b.y,
				in_a.w * in_b.y + in_a.y * in_b.w + in_a.z * in_b.x - in_a.x * in_b.z,
				in_a.w * in_b.z + in_a.z * in_b.w + in_a.x * in_b.y - in_a.y * in_b.x,
				in_a.w * in_b.w - in_a.x * in_b.x - in_a.y * in_b.y - in_a.z * in_b.z);
		}

		public static Vector3 operator *(Quaternion in_rotation, Vector3 in_point)
		{
			Vector3 axis = new Vector3(in_rotation.x, in_rotation.y, in_rotation.z);
			float w = in_rotation.w;
			return 2.0f * Vector3.Dot(axis, in_point) * axis + (w * w - Vector3.Dot(axis, axis)) * in_point + 2.0f * w * Vector3.Cross(axis, in_point);
		}
	}

	public struct Bounds
	{
		public Vector3 center;
		public Vector3 size;

		public Bounds(Vector3 in_center, Vector3 in_size)
		{
			center = in_center;
			size = in_size;
		}

		public Vector3 min
		{
			get { return center - size * 0.5f; }
		}

		public Vector3 max
		{
			get { return center + size * 0.5f; }
		}
	}

	public struct Rect
	{
		public float x;
		public float y;
		public float width;
		public float height;

		public Rect(float in_x, float in_y, float in_width, float in_height)
		{
			x = in_x;
			y = in_y;
			width = in_width;
			height = in_height;
		}
	}

	public struct Color
	{
		public float r;
		public float g;
		public float b;
		public float a;

		public Color(float in_r, float in_g, float in_b, float in_a)
		{
			r = in_r;
			g = in_g;
			b = in_b;
			a = in_a;
		}
	}

	public static class Mathf
	{
		public static float Pow(float in_value, float in_power)
		{
			return (float)Math.Pow(in_value, in_power);
		}

		/// <summary>
		/// Halves go to the even number, as in Unity.
		/// </summary>
		public static float Round(float in_value)
		{
			return (float)Math.Round(in_value);
		}

		public static int FloorToInt(float in_value)
		{
			return (int)Math.Floor(in_value);
		}

		public static int Max(int in_a, int in_b)
		{
			return Math.Max(in_a, in_b);
		}

		/// <summary>
		/// Math.Clamp throws ArgumentException when in_min is greater than in_max, while Unity's
		/// Mathf.Clamp never throws and just applies the two bounds; the float overload below
		/// behaves the same way.
		/// </summary>
		public static int Clamp(int in_value, int in_min, int in_max)
		{
			return Math.Clamp(in_value, in_min, in_max);
		}

		public static float Clamp(float in_value, float in_min, float in_max)
		{
			return Math.Clamp(in_value, in_min, in_max);
		}

		public static float Clamp01(float in_value)
		{
			return Math.Clamp(in_value, 0.0f, 1.0f);
		}

		public static float Lerp(float in_from, float in_to, float in_t)
		{
			return in_from + (in_to - in_from) * Clamp01(in_t);
		}
	}

	public static class Random
	{
		private static readonly System.Random s_random = new System.Random();

		/// <summary>
		/// in_max is excluded.
		/// </summary>
		public static int Range(int in_min, int in_max)
		{
			return in_max <= in_min ? in_min : s_random.Next(in_min, in_max);
		}

		/// <summary>
		/// in_max is included.
		/// </summary>
		public static float Range(float in_min, float in_max)
		{
			return in_min + (float)(s_random.Next(0, int.MaxValue) / (double)(int.MaxValue - 1)) * (in_max - in_min);
		}
	}
}
