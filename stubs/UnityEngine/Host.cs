// Stand-in for Unity's engine (not Unity): the host's side, which runs the frames of a player. Not Unity's API.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine;

public static class Host
{
	public const float frameTime = 1f / 60;

	/// <summary>Builds the named level into the empty scene, as loading a scene would.</summary>
	public static Action<string> levelBuilder;

	/// <summary>The names of the user layers, 8 to 31, as Unity's project settings hold them.</summary>
	public static string[] layerNames = new string[32];

	internal static List<GameObject> scene = new List<GameObject>();
	internal static long frameCount;
	internal static List<Object> destroyQueue = new List<Object>();
	internal static string pendingLevel;
	static List<Routine> routines = new List<Routine>();
	static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
	static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

	class Routine
	{
		public MonoBehaviour owner;
		public IEnumerator body;
		public long frame;
		public float resumeAt;
	}

	public static void setMouse(Vector3 position, bool down)
	{
		// A press starts where it lands: the touch has no move before it.
		if (down && !Input.button)
		{
			Input.lastPosition = position;
		}
		Input.position = position;
		Input.button = down;
	}

	/// <summary>Takes a prefab out of the scene: it is never updated, found, hit or triggered.</summary>
	public static void prefab(GameObject go)
	{
		scene.Remove(go);
		foreach (Transform child in go.transform)
		{
			prefab(child.gameObject);
		}
	}

	/// <summary>The scene's objects, active or not.</summary>
	public static List<GameObject> objects() { return new List<GameObject>(scene); }

	public static void load(string level)
	{
		foreach (GameObject go in scene.ToArray())
		{
			go.destroyNow();
		}
		routines.Clear();
		destroyQueue.Clear();
		touching.Clear();
		pendingLevel = null;
		Application.loadedLevelName = level;
		levelBuilder(level);
	}

	public static void run(float seconds)
	{
		for (int i = (int)Math.Round(seconds / frameTime); i > 0; i--)
		{
			frame();
		}
	}

	public static void frame()
	{
		frameCount++;
		foreach (MonoBehaviour behaviour in behaviours())
		{
			if (!behaviour.awoken)
			{
				behaviour.awoken = true;
				call(behaviour, "Awake");
			}
		}
		foreach (MonoBehaviour behaviour in behaviours())
		{
			if (!behaviour.started && behaviour.enabled)
			{
				behaviour.started = true;
				call(behaviour, "Start");
			}
		}
		foreach (MonoBehaviour behaviour in behaviours())
		{
			if (behaviour.started && behaviour.enabled && behaviour.gameObject.active)
			{
				call(behaviour, "Update");
			}
		}
		foreach (Routine routine in routines.ToArray())
		{
			if (routine.frame < frameCount && Time.time + 0.0001f >= routine.resumeAt)
			{
				step(routine);
			}
		}
		fireTriggers();
		foreach (Object obj in destroyQueue.ToArray())
		{
			obj.destroyNow();
		}
		destroyQueue.Clear();
		if (pendingLevel != null)
		{
			load(pendingLevel);
		}
		Input.lastPosition = Input.position;
	}

	static List<MonoBehaviour> behaviours()
	{
		List<MonoBehaviour> found = new List<MonoBehaviour>();
		foreach (Object behaviour in Object.FindObjectsOfType(typeof(MonoBehaviour)))
		{
			found.Add((MonoBehaviour)behaviour);
		}
		return found;
	}

	static void call(MonoBehaviour behaviour, string methodName)
	{
		if (behaviour != null)
		{
			method(behaviour.GetType(), methodName)?.Invoke(behaviour, null);
		}
	}

	/// <summary>The method of that name, public or not, declared by the type or a base type.</summary>
	internal static MethodInfo method(Type type, string methodName)
	{
		if (!methods.TryGetValue((type, methodName), out MethodInfo found))
		{
			for (Type t = type; t != null && found == null; t = t.BaseType)
			{
				found = t.GetMethod(methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly);
			}
			methods[(type, methodName)] = found;
		}
		return found;
	}

	internal static void startCoroutine(MonoBehaviour owner, IEnumerator body)
	{
		Routine routine = new Routine { owner = owner, body = body };
		routines.Add(routine);
		step(routine);
	}

	/// <summary>Runs a coroutine to its next yield; it ends with its component or object.</summary>
	static void step(Routine routine)
	{
		if (routine.owner == null || !routine.body.MoveNext())
		{
			routines.Remove(routine);
			return;
		}
		WaitForSeconds wait = routine.body.Current as WaitForSeconds;
		routine.frame = frameCount;
		routine.resumeAt = Time.time + (wait == null ? 0 : wait.seconds);
	}

	/// <summary>OnTriggerEnter goes to both objects when a trigger's box starts to overlap that of an object with a Rigidbody.</summary>
	static void fireTriggers()
	{
		HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
		Object[] colliders = Object.FindObjectsOfType(typeof(Collider));
		foreach (Collider trigger in colliders)
		{
			foreach (Collider other in colliders)
			{
				if (trigger.isTrigger && other.gameObject != trigger.gameObject && other.rigidbody != null && trigger.bounds.Intersects(other.bounds))
				{
					now.Add((trigger, other));
					if (!touching.Contains((trigger, other)))
					{
						trigger.gameObject.SendMessage("OnTriggerEnter", other, SendMessageOptions.DontRequireReceiver);
						other.gameObject.SendMessage("OnTriggerEnter", trigger, SendMessageOptions.DontRequireReceiver);
					}
				}
			}
		}
		touching = now;
	}
}
