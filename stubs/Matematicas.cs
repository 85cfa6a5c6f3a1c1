// Stand-in for the Unity engine: vectors, rotations, Mathf, Random, Rect and AnimationCurve.
using System;
using System.Linq;
using Num = System.Numerics;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero => new(0, 0, 0);
		public static Vector3 one => new(1, 1, 1);
		public static Vector3 up => new(0, 1, 0);
		public static Vector3 forward => new(0, 0, 1);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new(a.x * d, a.y * d, a.z * d);
		public static Vector3 operator *(float d, Vector3 a) => a * d;
		public static bool operator ==(Vector3 a, Vector3 b) => Distance(a, b) < 1e-5f;
		public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);
		public override bool Equals(object o) => o is Vector3 v && this == v;
		public override int GetHashCode() => HashCode.Combine(x, y, z);
		public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
		internal Num.Vector3 N => new(x, y, z);
		public static float Distance(Vector3 a, Vector3 b) => (a - b).N.Length();
		public static Vector3 MoveTowards(Vector3 actual, Vector3 destino, float paso)
		{
			var d = Distance(actual, destino);
			return d <= paso || d == 0 ? destino : actual + (destino - actual) * (paso / d);
		}
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => LerpUnclamped(a, b, Math.Clamp(t, 0, 1));
		public static Vector3 LerpUnclamped(Vector3 a, Vector3 b, float t) => a + (b - a) * t;
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		Quaternion(Num.Quaternion q) { x = q.X; y = q.Y; z = q.Z; w = q.W; }
		Num.Quaternion N => new(x, y, z, w);
		public static Quaternion identity => new(Num.Quaternion.Identity);
		/// <summary>Z, then X, then Y, in degrees, as Unity turns.</summary>
		public static Quaternion Euler(float x, float y, float z)
		{
			const float g = MathF.PI / 180;
			return new(Num.Quaternion.CreateFromYawPitchRoll(y * g, x * g, z * g));
		}
		internal static Quaternion Eje(Vector3 eje, float grados) => new(Num.Quaternion.CreateFromAxisAngle(Num.Vector3.Normalize(eje.N), grados * MathF.PI / 180));
		public static Quaternion operator *(Quaternion a, Quaternion b) => new(a.N * b.N);
	}

	/// <summary>No parenting here: the local position is the position.</summary>
	public class Transform : Component
	{
		public Vector3 position, localScale = Vector3.one;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localPosition { get => position; set => position = value; }
		public void Rotate(float xAngle, float yAngle, float zAngle) => rotation *= Quaternion.Euler(xAngle, yAngle, zAngle);
		public void Rotate(Vector3 axis, float angle) => rotation *= Quaternion.Eje(axis, angle);
		public void LookAt(Transform target)
		{
			if (!target) return;
			var d = target.position - position;
			var plano = MathF.Sqrt(d.x * d.x + d.z * d.z);
			rotation = Quaternion.Euler(-MathF.Atan2(d.y, plano) * 180 / MathF.PI, MathF.Atan2(d.x, d.z) * 180 / MathF.PI, 0);
		}
	}

	public static class Mathf
	{
		public static float Clamp(float value, float min, float max) => Math.Clamp(value, min, max);
		public static float Abs(float f) => Math.Abs(f);
		public static int RoundToInt(float f) => (int)Math.Round(f);
	}

	public static class Random
	{
		static readonly System.Random azar = new();
		public static int Range(int minInclusive, int maxExclusive) => azar.Next(minInclusive, maxExclusive);
		/// <summary>
		/// Never returns the maximum, since NextDouble stays below 1; Unity's float Range can
		/// return it.
		/// </summary>
		public static float Range(float minInclusive, float maxInclusive) => minInclusive + (float)azar.NextDouble() * (maxInclusive - minInclusive);
		public static Vector3 insideUnitSphere
		{
			get
			{
				Vector3 v;
				do v = new Vector3(Range(-1f, 1f), Range(-1f, 1f), Range(-1f, 1f));
				while (Vector3.Distance(v, Vector3.zero) > 1);
				return v;
			}
		}
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public bool Contains(Vector3 p) => p.x >= x && p.x < x + width && p.y >= y && p.y < y + height;
	}

	public struct Keyframe
	{
		public float time, value;
		public Keyframe(float time, float value) { this.time = time; this.value = value; }
	}

	/// <summary>Linear between the keys it was given, flat beyond them.</summary>
	public class AnimationCurve
	{
		readonly Keyframe[] claves;
		public AnimationCurve(params Keyframe[] keys) => claves = keys.OrderBy(k => k.time).ToArray();
		public float Evaluate(float time)
		{
			if (claves.Length == 0) return 0;
			if (time <= claves[0].time) return claves[0].value;
			for (int i = 1; i < claves.Length; i++)
				if (time <= claves[i].time)
				{
					var (a, b) = (claves[i - 1], claves[i]);
					// Interpolates in a straight line: keys (0,1) and (10,0) give 0.75 at 2.5.
					// Unity eases between keys along their tangents, and a Keyframe built from a
					// time and a value has flat tangents, so Unity gives about 0.84 there.
					return a.value + (b.value - a.value) * (time - a.time) / (b.time - a.time);
				}
			return claves[^1].value;
		}
	}
}
