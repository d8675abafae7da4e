// Stand-in for Unity's engine (not Unity): a coroutine's wait in virtual time.
namespace UnityEngine;

public class WaitForSeconds
{
	internal float seconds;

	public WaitForSeconds(float seconds) { this.seconds = seconds; }
}
