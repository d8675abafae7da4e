// Stand-in for Unity's engine (not Unity): a part of a GameObject.
using System;

namespace UnityEngine;

public class Component : Object
{
	internal GameObject owner;

	public GameObject gameObject { get { return owner; } }
	public Transform transform { get { return owner.transform; } }
	public Renderer renderer { get { return owner.renderer; } }
	public Collider collider { get { return owner.collider; } }
	public Rigidbody rigidbody { get { return owner.rigidbody; } }

	public Component GetComponent(Type type) { return owner.GetComponent(type); }

	internal override void destroyNow()
	{
		destroyed = true;
		owner.components.Remove(this);
	}
}
