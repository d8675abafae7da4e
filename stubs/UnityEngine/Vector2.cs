// Stand-in for Unity's engine (not Unity): a 2D vector.
namespace UnityEngine;

public struct Vector2
{
	public float x, y;

	public Vector2(float x, float y)
	{
		this.x = x;
		this.y = y;
	}

	public static Vector2 operator *(Vector2 a, float d) { return new Vector2(a.x * d, a.y * d); }
}
