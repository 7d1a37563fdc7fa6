// The start: registers the scenes, loads the one named on the command line (default the scene at
// index 0), runs the frame loop at 1/60 s and takes the player's input as lines on standard input.
using System;
using System.Globalization;
using UnityEngine;

public static class Program
{
	static string shown;

	public static void Main(string[] args)
	{
		Scenes.Register();
		Engine.Load(args.Length > 0 ? args[0] : Engine.SceneName(0));
		Step(0);
		Console.WriteLine("Lines: tap NAME | key escape | tilt X | wait SECONDS | show NAME | quit");
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			string[] words = line.Trim().Split(new[] { ' ' }, 2);
			string arg = words.Length > 1 ? words[1].Trim() : "";
			switch (words[0])
			{
				case "tap": Engine.Tap(arg); break;
				case "key": if (arg == "escape") Engine.Press(KeyCode.Escape); break;
				case "tilt": Engine.Tilt(float.Parse(arg, CultureInfo.InvariantCulture)); break;
				case "wait": Step(float.Parse(arg, CultureInfo.InvariantCulture)); break;
				case "show": Show(arg); break;
				case "quit": return;
				case "": break;
				default: Console.WriteLine("Unknown line: " + line); break;
			}
			Step(0);
		}
	}

	// Runs the loop for the given seconds, printing the scene's name whenever it changes.
	static void Step(float seconds)
	{
		for (int i = 0; i <= (int)Math.Round(seconds * 60); i++)
		{
			if (i > 0) Engine.Step();
			if (shown == Application.loadedLevelName) continue;
			shown = Application.loadedLevelName;
			Console.WriteLine("Scene: " + shown);
		}
	}

	static void Show(string name)
	{
		var go = GameObject.Find(name);
		if (go == null) { Console.WriteLine(name + ": not in the scene"); return; }
		var text = go.GetComponent<TextMesh>()?.text ?? go.GetComponent<GUIText>()?.text;
		Console.WriteLine(name + ": position " + go.transform.position + ", scale " + go.transform.localScale + (text != null ? ", text \"" + text + "\"" : ""));
	}
}
