// Stand-in for the Unity engine: Vector2, Vector3, Vector4, Quaternion, Color, Matrix4x4, Mathf and
// Random, with the math that Unity's documentation gives them (left-handed, y up, Euler angles
// applied z, then x, then y).
using System;

namespace UnityEngine
{
	/// <summary>
	/// Only the two fields and a constructor; Unity's Vector2 also has operators and helpers that
	/// this stub lacks.
	/// </summary>
	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 zero => new Vector3(0, 0, 0);
		public static Vector3 one => new Vector3(1, 1, 1);
		public static Vector3 up => new Vector3(0, 1, 0);
		public static Vector3 right => new Vector3(1, 0, 0);
		public static Vector3 forward => new Vector3(0, 0, 1);

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator -(Vector3 a) => new Vector3(-a.x, -a.y, -a.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public static Vector3 operator *(float d, Vector3 a) => a * d;
		public static Vector3 operator /(Vector3 a, float d) => new Vector3(a.x / d, a.y / d, a.z / d);

		public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);
		public Vector3 normalized => magnitude > 1e-5f ? this / magnitude : zero;
		public void Normalize() => this = normalized;

		public static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
		public static Vector3 Cross(Vector3 a, Vector3 b) =>
			new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
		public static Vector3 Scale(Vector3 a, Vector3 b) => new Vector3(a.x * b.x, a.y * b.y, a.z * b.z);
		public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * Mathf.Clamp01(t);
		public static Vector3 ProjectOnPlane(Vector3 vector, Vector3 planeNormal)
		{
			Vector3 n = planeNormal.normalized;
			return vector - n * Dot(vector, n);
		}
		public static float Angle(Vector3 from, Vector3 to)
		{
			float d = from.magnitude * to.magnitude;
			return d < 1e-15f ? 0 : (float)Math.Acos(Mathf.Clamp(Dot(from, to) / d, -1, 1)) * Mathf.Rad2Deg;
		}
		public override string ToString() => $"({x:0.00}, {y:0.00}, {z:0.00})";
	}

	public struct Vector4
	{
		public float x, y, z, w;
		public Vector4(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		public static Vector4 one => new Vector4(1, 1, 1, 1);
		public static implicit operator Color(Vector4 v) => new Color(v.x, v.y, v.z, v.w);
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

		public static Quaternion identity => new Quaternion(0, 0, 0, 1);

		public static Quaternion AngleAxis(float angle, Vector3 axis)
		{
			Vector3 n = axis.normalized;
			double half = angle * Mathf.Deg2Rad / 2;
			float s = (float)Math.Sin(half);
			return new Quaternion(n.x * s, n.y * s, n.z * s, (float)Math.Cos(half));
		}

		public static Quaternion Euler(float x, float y, float z) =>
			AngleAxis(y, Vector3.up) * AngleAxis(x, Vector3.right) * AngleAxis(z, Vector3.forward);
		public static Quaternion Euler(Vector3 euler) => Euler(euler.x, euler.y, euler.z);

		public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
			a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
			a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
			a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
			a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			var u = new Vector3(q.x, q.y, q.z);
			Vector3 t = 2 * Vector3.Cross(u, v);
			return v + q.w * t + Vector3.Cross(u, t);
		}

		public static Quaternion Inverse(Quaternion q) => new Quaternion(-q.x, -q.y, -q.z, q.w);

		public static Quaternion Lerp(Quaternion a, Quaternion b, float t)
		{
			t = Mathf.Clamp01(t);
			float sign = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w < 0 ? -1 : 1;
			var q = new Quaternion(a.x + (sign * b.x - a.x) * t, a.y + (sign * b.y - a.y) * t,
				a.z + (sign * b.z - a.z) * t, a.w + (sign * b.w - a.w) * t);
			float n = (float)Math.Sqrt(q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
			return new Quaternion(q.x / n, q.y / n, q.z / n, q.w / n);
		}

		/// <summary>The rotation whose z axis is forward and whose y axis lies towards upwards.</summary>
		public static Quaternion LookRotation(Vector3 forward, Vector3 upwards)
		{
			Vector3 Z = forward.normalized;
			if (Z.magnitude == 0) return identity;
			Vector3 X = Vector3.Cross(upwards, Z).normalized;
			if (X.magnitude == 0) X = Vector3.Cross(Vector3.right, Z).normalized;
			Vector3 Y = Vector3.Cross(Z, X);
			float trace = X.x + Y.y + Z.z;
			if (trace > 0)
			{
				float s = (float)Math.Sqrt(trace + 1) * 2;
				return new Quaternion((Y.z - Z.y) / s, (Z.x - X.z) / s, (X.y - Y.x) / s, s / 4);
			}
			if (X.x > Y.y && X.x > Z.z)
			{
				float s = (float)Math.Sqrt(1 + X.x - Y.y - Z.z) * 2;
				return new Quaternion(s / 4, (Y.x + X.y) / s, (Z.x + X.z) / s, (Y.z - Z.y) / s);
			}
			if (Y.y > Z.z)
			{
				float s = (float)Math.Sqrt(1 + Y.y - X.x - Z.z) * 2;
				return new Quaternion((Y.x + X.y) / s, s / 4, (Z.y + Y.z) / s, (Z.x - X.z) / s);
			}
			float s3 = (float)Math.Sqrt(1 + Z.z - X.x - Y.y) * 2;
			return new Quaternion((Z.x + X.z) / s3, (Z.y + Y.z) / s3, s3 / 4, (X.y - Y.x) / s3);
		}

		/// <summary>Angles in degrees from 0 to 360, for Euler's order.</summary>
		public Vector3 eulerAngles
		{
			get
			{
				float m02 = 2 * (x * z + w * y), m12 = 2 * (y * z - w * x), m22 = 1 - 2 * (x * x + y * y);
				float m10 = 2 * (x * y + w * z), m11 = 1 - 2 * (x * x + z * z);
				float m00 = 1 - 2 * (y * y + z * z), m20 = 2 * (x * z - w * y);
				float ex = (float)Math.Asin(Mathf.Clamp(-m12, -1, 1)), ey, ez;
				if (Math.Abs(m12) < 0.99999f)
				{
					ey = (float)Math.Atan2(m02, m22);
					ez = (float)Math.Atan2(m10, m11);
				}
				else
				{
					ey = (float)Math.Atan2(-m20, m00);
					ez = 0;
				}
				return new Vector3(Mathf.Repeat(ex * Mathf.Rad2Deg, 360), Mathf.Repeat(ey * Mathf.Rad2Deg, 360), Mathf.Repeat(ez * Mathf.Rad2Deg, 360));
			}
		}
	}

	/// <summary>A world-to-local matrix: only its rotation and scale part is called.</summary>
	public struct Matrix4x4
	{
		readonly Vector3 row0, row1, row2;

		/// <summary>
		/// The position argument is ignored, so the matrix holds no translation, unlike Unity's
		/// full four-by-four Matrix4x4.
		/// </summary>
		internal Matrix4x4(Vector3 position, Quaternion rotation, Vector3 scale)
		{
			row0 = rotation * Vector3.right / scale.x;
			row1 = rotation * Vector3.up / scale.y;
			row2 = rotation * Vector3.forward / scale.z;
		}

		public Vector3 MultiplyVector(Vector3 v) => new Vector3(Vector3.Dot(row0, v), Vector3.Dot(row1, v), Vector3.Dot(row2, v));
	}

	/// <summary>
	/// Only the members listed here exist; Mathf.Min, for one, has just the int overload, where
	/// Unity also has float ones.
	/// </summary>
	public static class Mathf
	{
		public const float Infinity = float.PositiveInfinity;
		public const float Deg2Rad = (float)(Math.PI / 180);
		public const float Rad2Deg = (float)(180 / Math.PI);

		public static int Min(int a, int b) => Math.Min(a, b);
		public static float Pow(float f, float p) => (float)Math.Pow(f, p);
		public static float Floor(float f) => (float)Math.Floor(f);
		public static float Sin(float f) => (float)Math.Sin(f);
		public static float Cos(float f) => (float)Math.Cos(f);
		public static float Atan2(float y, float x) => (float)Math.Atan2(y, x);
		public static float Clamp(float value, float min, float max) => Math.Max(min, Math.Min(max, value));
		public static float Clamp01(float value) => Clamp(value, 0, 1);
		public static float Lerp(float a, float b, float t) => a + (b - a) * Clamp01(t);
		public static float MoveTowards(float current, float target, float maxDelta) =>
			Math.Abs(target - current) <= maxDelta ? target : current + Math.Sign(target - current) * maxDelta;
		public static float Repeat(float t, float length) => Clamp(t - (float)Math.Floor(t / length) * length, 0, length);
		public static float DeltaAngle(float current, float target)
		{
			float delta = Repeat(target - current, 360);
			return delta > 180 ? delta - 360 : delta;
		}
	}

	public static class Random
	{
		/// <summary>
		/// The generator always starts from seed 0, and Reset starts it over, so every run draws
		/// the same numbers, unlike Unity, whose seed differs from run to run.
		/// </summary>
		static System.Random generator = new System.Random(0);
		internal static void Reset() => generator = new System.Random(0);
		/// <summary>From min up to, not including, max.</summary>
		public static int Range(int min, int max) => max <= min ? min : generator.Next(min, max);
	}
}
