// Stand-in for Unity's engine (not Unity): the base of every engine object.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine;

public class Object
{
	public string name;
	internal bool destroyed;

	internal virtual void destroyNow() { destroyed = true; }

	/// <summary>A destroyed object equals null, as in Unity.</summary>
	public static bool operator ==(Object x, Object y)
	{
		bool xNull = (object)x == null || x.destroyed;
		bool yNull = (object)y == null || y.destroyed;
		return xNull || yNull ? xNull && yNull : (object)x == (object)y;
	}

	public static bool operator !=(Object x, Object y) { return !(x == y); }

	public static implicit operator bool(Object exists) { return exists != null; }

	/// <summary>Done at the end of the frame.</summary>
	public static void Destroy(Object obj) { Host.destroyQueue.Add(obj); }

	/// <summary>
	/// Clones the GameObject's hierarchy into the scene. Each component is a new instance with its
	/// public fields copied; references into the hierarchy point at the clones.
	/// </summary>
	public static Object Instantiate(Object original)
	{
		Dictionary<Object, Object> clones = new Dictionary<Object, Object>();
		GameObject copy = cloneTree((GameObject)original, clones);
		copy.name += "(Clone)";
		foreach (KeyValuePair<Object, Object> pair in clones)
		{
			if (pair.Key is Component)
			{
				foreach (FieldInfo field in pair.Key.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
				{
					field.SetValue(pair.Value, cloned(field.GetValue(pair.Key), clones));
				}
			}
		}
		return copy;
	}

	public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
	{
		GameObject copy = (GameObject)Instantiate(original);
		copy.transform.position = position;
		copy.transform.rotation = rotation;
		return copy;
	}

	static GameObject cloneTree(GameObject source, Dictionary<Object, Object> clones)
	{
		GameObject copy = new GameObject(source.name);
		copy.active = source.active;
		copy.layer = source.layer;
		clones[source] = copy;
		clones[source.transform] = copy.transform;
		foreach (Component component in source.components)
		{
			if (!(component is Transform))
			{
				clones[component] = copy.AddComponent(component.GetType());
			}
		}
		foreach (Transform child in source.transform)
		{
			Transform childCopy = cloneTree(child.gameObject, clones).transform;
			childCopy.parentTransform = copy.transform;
			copy.transform.children.Add(childCopy);
		}
		return copy;
	}

	static object cloned(object value, Dictionary<Object, Object> clones)
	{
		if (value is Object original && clones.TryGetValue(original, out Object copy))
		{
			return copy;
		}
		if (value is Material material)
		{
			return new Material { mainTexture = material.mainTexture };
		}
		if (value is Array array)
		{
			Array arrayCopy = (Array)array.Clone();
			for (int i = 0; i < array.Length; i++)
			{
				arrayCopy.SetValue(cloned(array.GetValue(i), clones), i);
			}
			return arrayCopy;
		}
		return value;
	}

	public static Object FindObjectOfType(Type type)
	{
		Object[] found = FindObjectsOfType(type);
		return found.Length > 0 ? found[0] : null;
	}

	/// <summary>Active objects of the scene, or their components, of that type.</summary>
	public static Object[] FindObjectsOfType(Type type)
	{
		List<Object> found = new List<Object>();
		foreach (GameObject go in Host.scene)
		{
			if (go.active)
			{
				if (type.IsInstanceOfType(go))
				{
					found.Add(go);
				}
				found.AddRange(go.components.FindAll(type.IsInstanceOfType));
			}
		}
		return found.ToArray();
	}
}
