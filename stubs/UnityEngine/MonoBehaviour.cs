// Stand-in for Unity's engine (not Unity): the base of the scripts; Host calls their Awake, Start and Update.
using System.Collections;

namespace UnityEngine;

public class MonoBehaviour : Behaviour
{
	internal bool awoken, started;

	/// <summary>Runs at once up to the first yield; Host resumes it after the frame's Updates.</summary>
	public void StartCoroutine(IEnumerator routine) { Host.startCoroutine(this, routine); }

	public static void print(object message) { Debug.Log(message); }
}
