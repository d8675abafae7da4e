// Stand-in for Unity's engine (not Unity): a box collider aligned to the axes.
using System;

namespace UnityEngine;

public class Collider : Component
{
	public bool isTrigger;
	public Vector3 size = Vector3.one;

	/// <summary>At the object's position; size times the absolute lossy scale.</summary>
	public Bounds bounds
	{
		get
		{
			Vector3 s = transform.lossyScale;
			return new Bounds(transform.position, new Vector3(size.x * Math.Abs(s.x), size.y * Math.Abs(s.y), size.z * Math.Abs(s.z)));
		}
	}

	/// <summary>Where the ray enters the box; a ray that starts inside it misses.</summary>
	public bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
	{
		hitInfo = new RaycastHit();
		Bounds box = bounds;
		float enter = float.NegativeInfinity, leave = float.PositiveInfinity;
		for (int i = 0; i < 3; i++)
		{
			float o = ray.origin[i], d = ray.direction[i];
			if (d == 0)
			{
				if (o < box.min[i] || o > box.max[i])
				{
					return false;
				}
				continue;
			}
			float t1 = (box.min[i] - o) / d, t2 = (box.max[i] - o) / d;
			enter = Math.Max(enter, Math.Min(t1, t2));
			leave = Math.Min(leave, Math.Max(t1, t2));
		}
		if (enter > leave || enter < 0 || enter > maxDistance)
		{
			return false;
		}
		hitInfo = new RaycastHit { point = ray.origin + ray.direction * enter, distance = enter, collider = this };
		return true;
	}
}
