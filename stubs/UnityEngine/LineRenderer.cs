// Stand-in for Unity's engine (not Unity): a line between two points.
namespace UnityEngine;

public class LineRenderer : Renderer
{
	Vector3[] positions = new Vector3[2];

	public void SetPosition(int index, Vector3 position) { positions[index] = position; }

	public Vector3 GetPosition(int index) { return positions[index]; }
}
