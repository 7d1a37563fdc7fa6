// Test helper: loads a scene afresh through the host's registry, with PlayerPrefs cleared, and
// drives it through the engine stand-in's loop. Tests run one at a time (the scripts keep statics).
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Play
{
	static bool registered;

	public static void Load(string scene, bool clearPrefs = true)
	{
		if (!registered) { Scenes.Register(); registered = true; }
		if (clearPrefs) PlayerPrefs.DeleteAll();
		Engine.Reset();
		Engine.Load(scene);
		Engine.Step();
	}

	public static GameObject Find(string name) { return GameObject.Find(name); }

	public static T Get<T>(string name) where T : class { return GameObject.Find(name).GetComponent<T>(); }
}
