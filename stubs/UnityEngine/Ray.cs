// Stand-in for Unity's engine (not Unity): a ray; its direction has length 1.
namespace UnityEngine;

public struct Ray
{
	public Vector3 origin, direction;

	public Ray(Vector3 origin, Vector3 direction)
	{
		this.origin = origin;
		this.direction = direction / System.MathF.Sqrt(direction.sqrMagnitude);
	}
}
