// Stand-in for Unity's engine (not Unity): random numbers.
using System;

namespace UnityEngine;

public class Random
{
	static System.Random generator = new System.Random();

	public static float value { get { return (float)generator.NextDouble(); } }

	/// <summary>Spread evenly over the disc of radius 1.</summary>
	public static Vector2 insideUnitCircle
	{
		get
		{
			float angle = value * 2 * MathF.PI;
			float radius = MathF.Sqrt(value);
			return new Vector2(radius * MathF.Cos(angle), radius * MathF.Sin(angle));
		}
	}
}
