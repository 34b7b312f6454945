// Stand-in for the Unity engine, not the engine itself: vectors, rotations, rays, planes and random
// numbers, with only the members that the scripts in src/ and their host call. System.Numerics does the
// arithmetic.
using System;
using N = System.Numerics;

namespace UnityEngine
{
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

		public static Vector3 zero
		{
			get { return new Vector3(0, 0, 0); }
		}

		public static Vector3 up
		{
			get { return new Vector3(0, 1, 0); }
		}

		/// <summary>The same direction at length 1; a zero vector stays zero.</summary>
		public Vector3 normalized
		{
			get { return N.Vector3.Zero == Numerics ? zero : From(N.Vector3.Normalize(Numerics)); }
		}

		public static float Distance(Vector3 a, Vector3 b)
		{
			return N.Vector3.Distance(a.Numerics, b.Numerics);
		}

		/// <summary>t is clamped to 0..1.</summary>
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
		{
			return From(N.Vector3.Lerp(a.Numerics, b.Numerics, Math.Clamp(t, 0, 1)));
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) => From(a.Numerics + b.Numerics);
		public static Vector3 operator -(Vector3 a, Vector3 b) => From(a.Numerics - b.Numerics);
		public static Vector3 operator -(Vector3 a) => From(-a.Numerics);
		public static Vector3 operator *(Vector3 a, float d) => From(a.Numerics * d);
		public static Vector3 operator *(float d, Vector3 a) => From(a.Numerics * d);

		internal N.Vector3 Numerics => new N.Vector3(x, y, z);

		internal static Vector3 From(N.Vector3 v) => new Vector3(v.X, v.Y, v.Z);
	}

	public struct Vector2
	{
		public float x;
		public float y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public static Vector2 zero
		{
			get { return new Vector2(0, 0); }
		}

		public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
	}

	public struct Quaternion
	{
		public float x;
		public float y;
		public float z;
		public float w;

		public Quaternion(float x, float y, float z, float w)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		/// <summary>The rotation that turns +z to forward, with +y as up.</summary>
		public static Quaternion LookRotation(Vector3 forward)
		{
			return LookRotation(forward, Vector3.up);
		}

		/// <summary>
		/// The rotation that turns +z to forward and +y as near to upwards as it goes. A zero forward
		/// gives no rotation; a forward along upwards takes +x as its right.
		/// </summary>
		public static Quaternion LookRotation(Vector3 forward, Vector3 upwards)
		{
			if (forward.Numerics == N.Vector3.Zero)
				return new Quaternion(0, 0, 0, 1);
			N.Vector3 f = N.Vector3.Normalize(forward.Numerics);
			N.Vector3 r = N.Vector3.Cross(upwards.Numerics, f);
			r = r.LengthSquared() < 1e-12f ? N.Vector3.UnitX : N.Vector3.Normalize(r);
			N.Vector3 u = N.Vector3.Cross(f, r);
			N.Quaternion q = N.Quaternion.CreateFromRotationMatrix(new N.Matrix4x4(
				r.X, r.Y, r.Z, 0,
				u.X, u.Y, u.Z, 0,
				f.X, f.Y, f.Z, 0,
				0, 0, 0, 1));
			return new Quaternion(q.X, q.Y, q.Z, q.W);
		}

		internal Vector3 Rotate(Vector3 v)
		{
			return Vector3.From(N.Vector3.Transform(v.Numerics, new N.Quaternion(x, y, z, w)));
		}
	}

	public static class Random
	{
		static readonly System.Random numbers = new System.Random();

		/// <summary>From min up to but not including max; min when they are equal.</summary>
		public static int Range(int min, int max)
		{
			return max > min ? numbers.Next(min, max) : min;
		}

		/// <summary>From min to max, both included.</summary>
		public static float Range(float min, float max)
		{
			return min + (max - min) * (numbers.Next(0, (1 << 24) + 1) / (float)(1 << 24));
		}

		/// <summary>A random rotation, uniform over all rotations.</summary>
		public static Quaternion rotation
		{
			get
			{
				double u1 = numbers.NextDouble(), u2 = 2 * Math.PI * numbers.NextDouble(), u3 = 2 * Math.PI * numbers.NextDouble();
				double a = Math.Sqrt(1 - u1), b = Math.Sqrt(u1);
				return new Quaternion((float)(a * Math.Sin(u2)), (float)(a * Math.Cos(u2)), (float)(b * Math.Sin(u3)), (float)(b * Math.Cos(u3)));
			}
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

	public struct Plane
	{
		public Vector3 normal;
		public float distance;

		public Plane(Vector3 inNormal, Vector3 inPoint)
		{
			normal = inNormal.normalized;
			distance = -N.Vector3.Dot(normal.Numerics, inPoint.Numerics);
		}

		/// <summary>False when the ray runs parallel to the plane or points away from it.</summary>
		public bool Raycast(Ray ray, out float enter)
		{
			float along = N.Vector3.Dot(ray.direction.Numerics, normal.Numerics);
			if (Math.Abs(along) < 1e-6f)
			{
				enter = 0;
				return false;
			}
			enter = -(N.Vector3.Dot(ray.origin.Numerics, normal.Numerics) + distance) / along;
			return enter > 0;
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

		public static Color red
		{
			get { return new Color { r = 1, a = 1 }; }
		}
	}
}
