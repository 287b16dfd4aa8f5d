// Stand-in for Unity's Vector2, Vector3, Ray, Camera, Random, Mathf, Rect and Color. Camera.main is
// a perspective camera at (0, 0, -10) looking along +z with a 60 degree vertical field of view.
using System;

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

		public static implicit operator Vector3(Vector2 v)
		{
			return new Vector3(v.x, v.y, 0f);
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

		public float magnitude
		{
			get { return (float)Math.Sqrt(x * x + y * y + z * z); }
		}

		public Vector3 normalized
		{
			// In this stub a zero vector gives NaN components, because 1 / 0 is infinity and
			// infinity times zero is NaN. Unity returns the zero vector when the magnitude is too
			// small.
			get { return this * (1f / magnitude); }
		}

		public static Vector3 operator +(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator *(Vector3 a, float d)
		{
			return new Vector3(a.x * d, a.y * d, a.z * d);
		}

		public override string ToString()
		{
			return string.Format(System.Globalization.CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);
		}
	}

	public struct Ray
	{
		public Vector3 origin;
		public Vector3 direction;

		public Ray(Vector3 origin, Vector3 direction)
		{
			this.origin = origin;
			this.direction = direction.normalized;
		}

		public Vector3 GetPoint(float distance)
		{
			return origin + direction * distance;
		}
	}

	public class Camera
	{
		/// <summary>
		/// In this stub main is one fixed instance. Unity's Camera.main finds the enabled camera
		/// tagged MainCamera and can be null.
		/// </summary>
		public static readonly Camera main = new Camera();

		public Vector3 position = new Vector3(0f, 0f, -10f);
		public float fieldOfView = 60f;

		// The ray from the camera through a screen point given in pixels from the bottom left.
		public Ray ScreenPointToRay(Vector3 pos)
		{
			double dTan = Math.Tan(fieldOfView * Math.PI / 360.0);
			float fX = (float)((2.0 * pos.x / Screen.width - 1.0) * dTan * Screen.width / Screen.height);
			float fY = (float)((2.0 * pos.y / Screen.height - 1.0) * dTan);
			return new Ray(position, new Vector3(fX, fY, 1f));
		}
	}

	public static class Random
	{
		static readonly System.Random rand = new System.Random();

		// max is excluded.
		public static int Range(int min, int max)
		{
			return rand.Next(min, max);
		}
	}

	public static class Mathf
	{
		public static int Max(int a, int b)
		{
			return Math.Max(a, b);
		}
	}

	public struct Rect
	{
		public float x;
		public float y;
		public float width;
		public float height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public struct Color
	{
		public float r;
		public float g;
		public float b;
		public float a;

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color green
		{
			get { return new Color(0f, 1f, 0f, 1f); }
		}
	}
}
