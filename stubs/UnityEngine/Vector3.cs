// Stand-in for Unity's engine (not Unity): a 3D vector.
using System.Globalization;

namespace UnityEngine;

public struct Vector3
{
	public float x, y, z;

	public Vector3(float x, float y, float z)
	{
		this.x = x;
		this.y = y;
		this.z = z;
	}

	public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
	public static Vector3 one { get { return new Vector3(1, 1, 1); } }
	public static Vector3 up { get { return new Vector3(0, 1, 0); } }
	public static Vector3 left { get { return new Vector3(-1, 0, 0); } }

	/// <summary>
	/// Any index but 0 or 1 gives z here, unlike Unity, which throws beyond 2.
	/// </summary>
	public float this[int index] { get { return index == 0 ? x : index == 1 ? y : z; } }

	public float sqrMagnitude { get { return x * x + y * y + z * z; } }

	public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
	public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
	public static Vector3 operator -(Vector3 a) { return new Vector3(-a.x, -a.y, -a.z); }
	public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
	public static Vector3 operator *(float d, Vector3 a) { return a * d; }
	public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }

	public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }

	public static Vector3 Lerp(Vector3 from, Vector3 to, float t)
	{
		return from + (to - from) * Mathf.Lerp(0, 1, t);
	}

	public static Vector3 Scale(Vector3 a, Vector3 b)
	{
		return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z);
	}

	public override string ToString()
	{
		return string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z);
	}
}
