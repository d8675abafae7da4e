// Stand-in for Unity's engine (not Unity): a texture's name and size, with no pixels.
namespace UnityEngine;

public class Texture : Object
{
	public int width, height;
}
