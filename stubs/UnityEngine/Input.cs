// Stand-in for Unity's engine (not Unity): the mouse, which Host sets.
namespace UnityEngine;

public class Input
{
	internal static bool button;
	internal static Vector3 position, lastPosition;

	public static Vector3 mousePosition { get { return position; } }

	public static bool GetMouseButton(int index) { return index == 0 && button; }

	/// <summary>"Mouse X" and "Mouse Y": the mouse's move since the last frame times 0.1.</summary>
	public static float GetAxis(string axisName)
	{
		return axisName == "Mouse X" ? (position.x - lastPosition.x) * 0.1f : axisName == "Mouse Y" ? (position.y - lastPosition.y) * 0.1f : 0;
	}
}
