// Stand-in for Unity's engine (not Unity): the virtual time that Host's frames advance.
namespace UnityEngine;

public class Time
{
	public static float time { get { return (float)(Host.frameCount * (double)Host.frameTime); } }
}
