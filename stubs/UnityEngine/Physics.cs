// Stand-in for Unity's engine (not Unity): ray casts against collider boxes; nothing else is simulated.
namespace UnityEngine;

public class Physics
{
	/// <summary>The nearest collider, of an active object whose layer's bit is in the mask, that the ray enters.</summary>
	public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
	{
		hitInfo = new RaycastHit();
		bool found = false;
		foreach (Collider collider in Object.FindObjectsOfType(typeof(Collider)))
		{
			RaycastHit hit;
			if ((layerMask & (1 << collider.gameObject.layer)) != 0 && collider.Raycast(ray, out hit, maxDistance) && (!found || hit.distance < hitInfo.distance))
			{
				hitInfo = hit;
				found = true;
			}
		}
		return found;
	}
}
