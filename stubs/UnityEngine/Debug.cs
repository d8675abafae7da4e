// Stand-in for Unity's engine (not Unity): the console.
using System;

namespace UnityEngine;

public class Debug
{
	public static void Log(object message) { Console.WriteLine(message); }
}
