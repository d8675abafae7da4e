// Stand-in for Unity's engine (not Unity): a rotation; the arithmetic is System.Numerics'.
using System;
using N = System.Numerics;

namespace UnityEngine;

public struct Quaternion
{
	const float degrees = 180 / MathF.PI;

	public float x, y, z, w;

	public Quaternion(float x, float y, float z, float w)
	{
		this.x = x;
		this.y = y;
		this.z = z;
		this.w = w;
	}

	N.Quaternion numerics { get { return new N.Quaternion(x, y, z, w); } }

	static Quaternion from(N.Quaternion q) { return new Quaternion(q.X, q.Y, q.Z, q.W); }

	public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

	public static Quaternion AngleAxis(float angle, Vector3 axis)
	{
		return from(N.Quaternion.CreateFromAxisAngle(N.Vector3.Normalize(new N.Vector3(axis.x, axis.y, axis.z)), angle / degrees));
	}

	/// <summary>Around z, then x, then y, as Unity turns.</summary>
	public static Quaternion Euler(float x, float y, float z)
	{
		return from(N.Quaternion.CreateFromYawPitchRoll(y / degrees, x / degrees, z / degrees));
	}

	public Vector3 eulerAngles
	{
		get
		{
			float ex = MathF.Asin(Math.Clamp(2 * (w * x - y * z), -1, 1));
			float ey = MathF.Atan2(2 * (w * y + x * z), 1 - 2 * (x * x + y * y));
			float ez = MathF.Atan2(2 * (w * z + x * y), 1 - 2 * (x * x + z * z));
			return new Vector3(wrap(ex * degrees), wrap(ey * degrees), wrap(ez * degrees));
		}
	}

	static float wrap(float angle)
	{
		angle %= 360;
		return angle < 0 ? angle + 360 : angle;
	}

	public static Quaternion operator *(Quaternion a, Quaternion b) { return from(a.numerics * b.numerics); }

	public static Vector3 operator *(Quaternion q, Vector3 v)
	{
		N.Vector3 r = N.Vector3.Transform(new N.Vector3(v.x, v.y, v.z), q.numerics);
		return new Vector3(r.X, r.Y, r.Z);
	}

	public static Quaternion Slerp(Quaternion from, Quaternion to, float t)
	{
		return Quaternion.from(N.Quaternion.Slerp(from.numerics, to.numerics, Mathf.Lerp(0, 1, t)));
	}

	public static Quaternion Inverse(Quaternion rotation) { return from(N.Quaternion.Inverse(rotation.numerics)); }
}
