// Stand-in for Unity's engine (not Unity): float maths.
using System;

namespace UnityEngine;

public struct Mathf
{
	public const float PI = MathF.PI;
	public const float Infinity = float.PositiveInfinity;

	public static float Sqrt(float f) { return MathF.Sqrt(f); }
	public static float Sin(float f) { return MathF.Sin(f); }
	public static float Abs(float f) { return Math.Abs(f); }
	/// <summary>
	/// Throws when min exceeds max, unlike Unity's, which doesn't.
	/// </summary>
	public static float Clamp(float value, float min, float max) { return Math.Clamp(value, min, max); }

	public static float Lerp(float from, float to, float t)
	{
		return from + (to - from) * Math.Clamp(t, 0, 1);
	}
}
