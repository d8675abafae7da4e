// Stand-in for Unity's engine (not Unity): a box aligned to the axes.
namespace UnityEngine;

public struct Bounds
{
	public Vector3 center, size;

	public Bounds(Vector3 center, Vector3 size)
	{
		this.center = center;
		this.size = size;
	}

	public Vector3 min { get { return center - size / 2; } }
	public Vector3 max { get { return center + size / 2; } }

	public bool Intersects(Bounds other)
	{
		for (int i = 0; i < 3; i++)
		{
			if (min[i] > other.max[i] || other.min[i] > max[i])
			{
				return false;
			}
		}
		return true;
	}
}
