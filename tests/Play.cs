using System.Globalization;
using UnityEngine;
using Xunit;

// The stand-in's state is static and shared.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Drives the example's levels with its own commands.
/// </summary>
static class Play {

	public static void load(string level)
	{
		Levels.start(level);
	}

	public static void run(params string[] lines)
	{
		foreach(string line in lines)
		{
			Program.run(line);
		}
	}

	/// <summary>
	/// Active or not.
	/// </summary>
	public static GameObject named(string name)
	{
		return Host.objects().Find(go => go.name == name);
	}

	public static string at(Vector3 screenPoint)
	{
		return string.Format(CultureInfo.InvariantCulture, "{0} {1}", screenPoint.x, screenPoint.y);
	}

	public static string at(GameObject go)
	{
		return at(Camera.main.WorldToScreenPoint(go.transform.position));
	}

	public static void press(GameObject go)
	{
		run("down " + at(go), "up");
	}

	public static void near(Vector3 expected, Vector3 actual)
	{
		Assert.True((expected - actual).sqrMagnitude < 0.0001f, "expected " + expected + ", was " + actual);
	}
}
