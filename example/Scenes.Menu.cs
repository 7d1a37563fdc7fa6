using UnityEngine;

public static partial class Scenes
{
	static void MainMenu() { }
	static void Story() { }
	static void Option() { }
}
