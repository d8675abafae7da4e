// Stand-in for Unity's engine (not Unity): a perspective camera on a 640 x 480 screen; nothing is drawn.
using System;

namespace UnityEngine;

public class Camera : Behaviour
{
	const float width = 640, height = 480;
	public float fieldOfView = 60;

	/// <summary>The first enabled camera on an active object.</summary>
	public static Camera main
	{
		get { return (Camera)Array.Find(FindObjectsOfType(typeof(Camera)), camera => ((Camera)camera).enabled); }
	}

	/// <summary>World units a pixel spans at that distance along forward.</summary>
	float unit(float distance) { return distance * MathF.Tan(fieldOfView * MathF.PI / 360) / (height / 2); }

	public Vector3 WorldToScreenPoint(Vector3 position)
	{
		Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
		float u = unit(local.z);
		return new Vector3(width / 2 + local.x / u, height / 2 + local.y / u, local.z);
	}

	public Vector3 ScreenToWorldPoint(Vector3 position)
	{
		float u = unit(position.z);
		return transform.position + transform.rotation * new Vector3((position.x - width / 2) * u, (position.y - height / 2) * u, position.z);
	}

	public Ray ScreenPointToRay(Vector3 position)
	{
		return new Ray(transform.position, ScreenToWorldPoint(new Vector3(position.x, position.y, 1)) - transform.position);
	}
}
