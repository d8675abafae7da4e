// Stand-in for Unity's engine (not Unity): a renderer's material.
namespace UnityEngine;

public class Material : Object
{
	public Texture mainTexture;
}
