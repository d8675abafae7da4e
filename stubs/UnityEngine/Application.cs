// Stand-in for Unity's engine (not Unity): the loaded level; Host's level builder makes each.
namespace UnityEngine;

public class Application
{
	public static string loadedLevelName { get; internal set; }

	/// <summary>At the end of the frame the scene is emptied and the named level built.</summary>
	public static void LoadLevel(string name) { Host.pendingLevel = name; }
}
