// Stand-in for Unity's engine (not Unity): an object of the scene and its components.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine;

public sealed class GameObject : Object
{
	internal List<Component> components = new List<Component>();
	public int layer;
	public Transform transform { get; private set; }

	/// <summary>The object's own flag, as in Unity 3: an inactive one is not updated, found, hit or triggered.</summary>
	public bool active = true;

	public GameObject() : this("New Game Object") {}

	public GameObject(string name)
	{
		this.name = name;
		transform = (Transform)AddComponent(typeof(Transform));
		Host.scene.Add(this);
	}

	public GameObject gameObject { get { return this; } }
	public Renderer renderer { get { return (Renderer)GetComponent(typeof(Renderer)); } }
	public Collider collider { get { return (Collider)GetComponent(typeof(Collider)); } }
	public Rigidbody rigidbody { get { return (Rigidbody)GetComponent(typeof(Rigidbody)); } }

	public void SetActiveRecursively(bool state)
	{
		active = state;
		foreach (Transform child in transform)
		{
			child.gameObject.SetActiveRecursively(state);
		}
	}

	public Component GetComponent(Type type)
	{
		return components.Find(type.IsInstanceOfType);
	}

	/// <summary>
	/// Awake is not called here; the next Host.frame calls it. Unity calls Awake inside
	/// AddComponent.
	/// </summary>
	public Component AddComponent(Type componentType)
	{
		Component component = (Component)Activator.CreateInstance(componentType);
		component.owner = this;
		components.Add(component);
		return component;
	}

	public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }

	public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }

	/// <summary>Calls the method of that name, public or not, on every MonoBehaviour of this object.</summary>
	public void SendMessage(string methodName, object value, SendMessageOptions options)
	{
		// Unlike Unity, this stub delivers messages to inactive objects too.
		bool received = false;
		foreach (Component component in components.ToArray())
		{
			MethodInfo method = component is MonoBehaviour ? Host.method(component.GetType(), methodName) : null;
			if (method != null)
			{
				received = true;
				method.Invoke(component, method.GetParameters().Length == 0 ? null : new object[] { value });
			}
		}
		if (!received && options == SendMessageOptions.RequireReceiver)
		{
			Console.Error.WriteLine("SendMessage " + methodName + " has no receiver!");
		}
	}

	public static GameObject Find(string name)
	{
		return Host.scene.Find(go => go.active && go.name == name);
	}

	internal override void destroyNow()
	{
		if (destroyed)
		{
			return;
		}
		destroyed = true;
		components.ForEach(component => component.destroyed = true);
		foreach (Transform child in transform)
		{
			child.gameObject.destroyNow();
		}
		transform.parent?.children.Remove(transform);
		Host.scene.Remove(this);
	}
}
