// Stand-in for Unity's engine (not Unity): layer names; the user layers' are set through Host.layerNames.
using System;

namespace UnityEngine;

public struct LayerMask
{
	static string[] builtIn = { "Default", "TransparentFX", "Ignore Raycast", null, "Water" };

	public static int NameToLayer(string layerName)
	{
		if (layerName == null)
		{
			return -1;
		}
		int layer = Array.IndexOf(builtIn, layerName);
		return layer >= 0 ? layer : Array.IndexOf(Host.layerNames, layerName, 8);
	}
}
