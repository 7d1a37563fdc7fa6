// The host's part: builds each scene of the game out of the project's classes with blank
// placeholder objects (no scene files, no art), and registers them with the engine stand-in in
// build order.
using System.Collections.Generic;
using UnityEngine;

public static partial class Scenes
{
	/// <summary>Registers every scene in build order; MainMenu is index 0.</summary>
	public static void Register()
	{
		Engine.Register("MainMenu", MainMenu);
		Engine.Register("GamePlay", GamePlay);
		Engine.Register("StartGame", StartGame);
		Engine.Register("Story", Story);
		Engine.Register("Option", Option);
		Engine.Register("Loading", Loading);
	}

	// A blank placeholder object.
	public static GameObject Make(string name, float x = 0, float y = 0, float z = 0, string tag = null, GameObject parent = null)
	{
		var go = new GameObject(name);
		if (tag != null) go.tag = tag;
		if (parent != null) go.transform.parent = parent.transform;
		go.transform.position = new Vector3(x, y, z);
		return go;
	}

	// A placeholder with a box collider of the given size, so a tap or a landing reaches it.
	public static GameObject Box(string name, float x, float y, float z, float w, float h, float d = 1, string tag = null, GameObject parent = null)
	{
		var go = Make(name, x, y, z, tag, parent);
		go.AddComponent<Collider>().size = new Vector3(w, h, d);
		return go;
	}

	public static GameObject Visible(GameObject go)
	{
		go.AddComponent<Renderer>();
		return go;
	}

	public static Camera MainCamera(float x, float y, float z)
	{
		return Make("Main Camera", x, y, z, "MainCamera").AddComponent<Camera>();
	}

	public static AudioSource Sound(string name, GameObject parent = null)
	{
		return Make(name, parent: parent).AddComponent<AudioSource>();
	}

	public static List<T> Many<T>(int count, System.Func<int, T> make)
	{
		var list = new List<T>();
		for (int i = 0; i < count; i++) list.Add(make(i));
		return list;
	}

	// Tap to start: the scrolling backdrop, the pulsing prompt and the picture, and the splash.
	static void StartGame()
	{
		MainCamera(0, 0, -10);
		Make("StartGame").AddComponent<StartGame>();
		var bg = Visible(Box("BG", 0, 0, 5, 20, 12));
		var control = bg.AddComponent<StartGameControler>();
		control.ClickStart = Box("Click", 0, -3, 0, 4, 1);
		control.ClickStart.transform.localScale = new Vector3(1.6f, 1.6f, 0.43f);
		control.Pic = Box("Logo", 0, 1.5f, 0, 6, 3);
		var splash = Visible(Make("Splash", 0, 0, -9));
		var fade = splash.AddComponent<FadeColor>();
		fade.StartColor = Color.white;
		fade.Loading = Make("Loading");
	}

	static void Loading()
	{
		MainCamera(0, 0, -10);
		Make("Loading").AddComponent<LoadingOut>();
	}
}
