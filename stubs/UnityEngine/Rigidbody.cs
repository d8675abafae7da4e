// Stand-in for Unity's engine (not Unity): marks an object that triggers fire for; no physics is simulated.
namespace UnityEngine;

public class Rigidbody : Component
{
	public bool freezeRotation;
}
