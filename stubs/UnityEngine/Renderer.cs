// Stand-in for Unity's engine (not Unity): whether an object is drawn and with what; nothing is drawn.
namespace UnityEngine;

public class Renderer : Component
{
	public bool enabled = true;
	public Material material = new Material();
}
