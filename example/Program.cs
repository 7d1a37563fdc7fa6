// The start: registers the scenes, takes the screen size and the platform from the command line,
// loads the scene named there (default the scene at index 0), runs the frame loop at 1/60 s and
// takes the player's input as lines on standard input, until the input ends, `quit` or the game quits.
using System;
using System.Globalization;
using UnityEngine;

public static class Program
{
	public static void Main(string[] args)
	{
		Scenes.Register();
		for (int i = 1; i < args.Length; i++)
		{
			string[] size = args[i].Split('x');
			if (size.Length == 2 && int.TryParse(size[0], out int width) && int.TryParse(size[1], out int height)) Screen.SetResolution(width, height, true);
			else if (Enum.TryParse(args[i], true, out RuntimePlatform platform)) Application.platform = platform;
			else Console.WriteLine("Unknown argument: " + args[i]);
		}
		Engine.Load(args.Length > 0 ? args[0] : Engine.SceneName(0));
		Console.WriteLine("Lines: tap [NAME] | press [NAME] | move DX DY | release | key escape | tilt X | background | foreground | wait SECONDS | show NAME | quit");
		string line;
		while (!Application.quit && (line = Console.ReadLine()) != null)
		{
			string[] words = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			string arg = words.Length > 1 ? string.Join(" ", words, 1, words.Length - 1) : null;
			float x = 0, y = 0;
			bool numbers = words.Length > 1 && Number(words[1], out x) && (words.Length < 3 || Number(words[2], out y));
			switch (words.Length > 0 ? words[0] : "")
			{
				case "tap": Engine.Tap(arg); break;
				// A drag: press (on a collider, or where the mouse is), move while held, release.
				case "press": if (arg == null || Engine.Aim(arg)) { Engine.Press(true); Engine.Step(); } break;
				case "move" when numbers && words.Length == 3: Engine.PointAt(Camera.main.ScreenPointToRay(Input.mousePosition).origin + new Vector3(x, y, 0)); Engine.Step(); break;
				case "release": Engine.Press(false); Engine.Step(); break;
				case "key" when arg == "escape": Engine.Press(KeyCode.Escape); break;
				case "tilt" when numbers: Engine.Tilt(x); break;
				// Going to the background and coming back.
				case "background": Engine.ApplicationPause(true); Engine.Step(); break;
				case "foreground": Engine.ApplicationPause(false); Engine.Step(); break;
				case "wait" when numbers: for (int i = (int)Math.Round(x * 60); i > 0 && !Application.quit; i--) Engine.Step(); break;
				case "show": Show(arg); break;
				case "quit": return;
				case "": break;
				default: Console.WriteLine("Unknown line: " + line); break;
			}
		}
	}

	static bool Number(string word, out float value)
	{
		return float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out value);
	}

	// Position, scale and text, and where the object has them its colour, scrolling texture, sound and clip.
	static void Show(string name)
	{
		var go = GameObject.Find(name ?? "");
		if (go == null) { Console.WriteLine(name + ": not in the scene"); return; }
		string text = go.GetComponent<TextMesh>()?.text ?? go.GetComponent<GUIText>()?.text;
		string shown = name + ": position " + go.transform.position + ", scale " + go.transform.localScale + (text != null ? ", text \"" + text + "\"" : "");
		var material = go.renderer?.material;
		if (material != null) shown += ", colour " + material.color + (!material.mainTextureOffset.Equals(default(Vector2)) ? ", texture offset " + material.mainTextureOffset : "");
		var sound = go.GetComponent<AudioSource>();
		if (sound != null) shown += ", sound " + (sound.isPlaying ? "playing" : "stopped") + " at volume " + sound.volume.ToString("0.00", CultureInfo.InvariantCulture);
		if (go.animation?.playing != null) shown += ", playing " + go.animation.playing;
		Console.WriteLine(shown);
	}
}
