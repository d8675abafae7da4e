/*
 * Main reads lines until end of input and passes each one to run. run selects a case from the
 * first word, and a when clause on the word count guards each case. A line that matches no case,
 * holds a number that doesn't parse, or sends to an object that can't be found falls through to
 * "skipped". down and up each advance exactly one frame. wait advances the rounded number of
 * 1/60-second frames, so "wait 0.5" runs 30 frames.
 */
using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// Builds the level named on the command line (menu when none is), then runs one command a line from
/// standard input: down X Y, up, wait S, send NAME MESSAGE [NUMBER], print.
/// </summary>
public static class Program {

	public static void Main(string[] args)
	{
		Levels.start(args.Length > 0 ? args[0] : "menu");
		string line;
		while((line = Console.ReadLine()) != null)
		{
			run(line);
		}
	}

	public static void run(string line)
	{
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		try
		{
			switch(words.Length > 0 ? words[0] : "")
			{
				case "down" when words.Length == 3:
					Host.setMouse(new Vector3(number(words[1]), number(words[2]), 0), true);
					Host.frame();
					return;
				case "up" when words.Length == 1:
					// The mouse stays where it last was, and only the button is released.
					Host.setMouse(Input.mousePosition, false);
					Host.frame();
					return;
				case "wait" when words.Length == 2:
					Host.run(number(words[1]));
					return;
				case "send" when words.Length == 3 || words.Length == 4:
					GameObject target = GameObject.Find(words[1]);
					if(target != null)
					{
						// The optional number is boxed as a float. RequireReceiver makes a message
						// with no matching method print an error.
						target.SendMessage(words[2], words.Length == 4 ? (object)number(words[3]) : null, SendMessageOptions.RequireReceiver);
						return;
					}
					break;
				case "print" when words.Length == 1:
					print();
					return;
			}
		}
		catch(FormatException)
		{
		}
		Console.WriteLine("skipped: " + line);
	}

	static float number(string word)
	{
		// Invariant culture makes "0.5" parse the same under any locale.
		return float.Parse(word, CultureInfo.InvariantCulture);
	}

	static void print()
	{
		Console.WriteLine("level " + Application.loadedLevelName);
		foreach(GameObject go in Host.objects())
		{
			Transform t = go.transform;
			string line = go.name + " active " + go.active + " layer " + go.layer + " at " + t.position + " turned " + t.eulerAngles + " scale " + t.localScale;
			Renderer r = go.renderer;
			if(r != null)
			{
				line += " shown " + r.enabled + " texture " + (r.material.mainTexture == null ? "none" : r.material.mainTexture.name);
			}
			// Only a renderer that is a LineRenderer also prints its first two points.
			LineRenderer lines = r as LineRenderer;
			if(lines != null)
			{
				line += " line " + lines.GetPosition(0) + " " + lines.GetPosition(1);
			}
			Console.WriteLine(line);
		}
	}
}
