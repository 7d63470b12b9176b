// Stand-in for the Unity engine: Transform, vectors, rotations, time, input and the log.
// Written from what the game's scripts, the start and the tests call.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum Space { World, Self }

	public class Transform : Component
	{
		Transform parentTransform;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;

		/// <summary>Setting the parent keeps the world place.</summary>
		public Transform parent
		{
			get => parentTransform;
			set
			{
				Vector3 p = position;
				Quaternion r = rotation;
				Attach(value);
				position = p;
				rotation = r;
			}
		}

		internal void Attach (Transform newParent)
		{
			parentTransform?.children.Remove(this);
			parentTransform = newParent;
			newParent?.children.Add(this);
		}

		public Vector3 position
		{
			get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
			set => localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position);
		}

		public Quaternion rotation
		{
			get => parent == null ? localRotation : parent.rotation * localRotation;
			set => localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
		}

		public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
		public Vector3 forward => rotation * Vector3.forward;
		public Transform root => parent == null ? this : parent.root;
		public int childCount => children.Count;
		public Transform GetChild (int index) => children[index];
		public void Rotate (float xAngle, float yAngle, float zAngle) => localRotation = localRotation * Quaternion.Euler(xAngle, yAngle, zAngle);
		public void Translate (Vector3 translation, Space relativeTo) => position += relativeTo == Space.Self ? rotation * translation : translation;
		public void LookAt (Transform target) => rotation = Quaternion.LookRotation(target.position - position);
		public Vector3 InverseTransformDirection (Vector3 direction) => Quaternion.Inverse(rotation) * direction;
		public override string ToString () => name + " (Transform) position=" + position + " rotation=" + eulerAngles;
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 zero => new Vector3(0, 0, 0);
		public static Vector3 one => new Vector3(1, 1, 1);
		public static Vector3 up => new Vector3(0, 1, 0);
		public static Vector3 forward => new Vector3(0, 0, 1);
		public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);

		public static Vector3 operator + (Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator - (Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator * (Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public static float Distance (Vector3 a, Vector3 b) => (a - b).magnitude;

		public static Vector3 MoveTowards (Vector3 current, Vector3 target, float maxDistanceDelta)
		{
			float distance = Distance(current, target);
			return distance <= maxDistanceDelta ? target : current + (target - current) * (maxDistanceDelta / distance);
		}

		public override string ToString () => $"({x:F2}, {y:F2}, {z:F2})";
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		public Quaternion (float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

		public static Quaternion identity => new Quaternion(0, 0, 0, 1);

		public static Quaternion operator * (Quaternion a, Quaternion b) => new Quaternion(
			a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
			a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
			a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
			a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

		public static Vector3 operator * (Quaternion q, Vector3 v)
		{
			Quaternion p = q * new Quaternion(v.x, v.y, v.z, 0) * Inverse(q);
			return new Vector3(p.x, p.y, p.z);
		}

		public static Quaternion Inverse (Quaternion q) => new Quaternion(-q.x, -q.y, -q.z, q.w);

		static Quaternion Axis (float degrees, float ax, float ay, float az)
		{
			float half = degrees * Mathf.Deg2Rad / 2, sin = (float)Math.Sin(half);
			return new Quaternion(ax * sin, ay * sin, az * sin, (float)Math.Cos(half));
		}

		/// <summary>Turns z degrees around Z, then x around X, then y around Y, as Unity does.</summary>
		public static Quaternion Euler (float x, float y, float z) => Axis(y, 0, 1, 0) * Axis(x, 1, 0, 0) * Axis(z, 0, 0, 1);
		public static Quaternion Euler (Vector3 euler) => Euler(euler.x, euler.y, euler.z);

		public Vector3 eulerAngles
		{
			get
			{
				float m02 = 2 * (x * z + w * y), m12 = 2 * (y * z - w * x), m22 = 1 - 2 * (x * x + y * y);
				float m10 = 2 * (x * y + w * z), m11 = 1 - 2 * (x * x + z * z);
				return new Vector3(Degrees(Math.Asin(Mathf.Clamp(-m12, -1, 1))), Degrees(Math.Atan2(m02, m22)), Degrees(Math.Atan2(m10, m11)));
			}
		}

		static float Degrees (double radians) => (float)((radians * Mathf.Rad2Deg % 360 + 360) % 360);

		/// <summary>Looks along forward with Y up; a zero vector gives identity.</summary>
		public static Quaternion LookRotation (Vector3 forward) => forward.magnitude == 0 ? identity :
			Euler(Degrees(Math.Asin(-forward.y / forward.magnitude)), Degrees(Math.Atan2(forward.x, forward.z)), 0);

		static float Dot (Quaternion a, Quaternion b) => a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w;

		static Quaternion Mix (Quaternion a, Quaternion b, float wa, float wb)
		{
			var q = new Quaternion(wa * a.x + wb * b.x, wa * a.y + wb * b.y, wa * a.z + wb * b.z, wa * a.w + wb * b.w);
			float n = (float)Math.Sqrt(Dot(q, q));
			return new Quaternion(q.x / n, q.y / n, q.z / n, q.w / n);
		}

		public static Quaternion Lerp (Quaternion a, Quaternion b, float t)
		{
			t = Mathf.Clamp01(t);
			return Mix(a, b, 1 - t, Dot(a, b) < 0 ? -t : t);
		}

		public static Quaternion Slerp (Quaternion a, Quaternion b, float t)
		{
			t = Mathf.Clamp01(t);
			float dot = Dot(a, b), sign = dot < 0 ? -1 : 1;
			double angle = Math.Acos(Math.Min(1, sign * dot));
			if (angle < 0.001)
				return Lerp(a, b, t);
			return Mix(a, b, (float)(Math.Sin((1 - t) * angle) / Math.Sin(angle)), sign * (float)(Math.Sin(t * angle) / Math.Sin(angle)));
		}

		public override string ToString () => eulerAngles.ToString();
	}

	public static class Mathf
	{
		public const float Deg2Rad = (float)(Math.PI / 180), Rad2Deg = (float)(180 / Math.PI);

		public static float Clamp (float value, float min, float max) => value < min ? min : value > max ? max : value;
		public static float Clamp01 (float value) => Clamp(value, 0, 1);
		public static float Lerp (float a, float b, float t) => a + (b - a) * Clamp01(t);

		/// <summary>Lerps the shortest way round, e.g. from 350 to 10 through 0.</summary>
		public static float LerpAngle (float a, float b, float t)
		{
			float delta = ((b - a) % 360 + 360) % 360;
			return Lerp(a, a + (delta > 180 ? delta - 360 : delta), t);
		}
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color (float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public override string ToString () => $"RGBA({r:F3}, {g:F3}, {b:F3}, {a:F3})";
	}

	public static class Random
	{
		static System.Random random = new System.Random();
		/// <summary>max is excluded.</summary>
		public static int Range (int min, int max) => random.Next(min, max);
		public static float Range (float min, float max) => min + (float)random.NextDouble() * (max - min);
	}

	public static class Time
	{
		/// <summary>
		/// In this stub these are public fields, which Player.Frame sets each frame; in Unity they
		/// are read-only properties.
		/// </summary>
		public static float deltaTime, time;
		public static int frameCount;
	}

	public static class Debug
	{
		/// <summary>
		/// This stub writes to standard output, mixed with the host's command replies, whereas
		/// Unity writes to its console and log file.
		/// </summary>
		public static void Log (object message) => Console.WriteLine(message);
	}

	/// <summary>
	/// This stub has only three keys, while Unity's KeyCode names every key, so a script that asks
	/// for another key does not compile here.
	/// </summary>
	public enum KeyCode { A, B, C }

	public static class Input
	{
		/// <summary>
		/// In this stub a key is down only while the host's key command holds it, not when a
		/// keyboard key is pressed as in Unity.
		/// </summary>
		public static bool GetKey (KeyCode key) => Player.keys.Contains(key);
	}
}
