// Stand-in for the Unity engine's services and data-only parts (time, input, prefs, screen,
// application, renderers, text, sound, particles, animation): plain, in memory, no window and no
// sound. Not the engine's code.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime;
		public static double time;
	}

	public enum KeyCode { None, Escape }

	/// <summary>Input as the host sets it through Engine; one-frame flags clear after each frame.</summary>
	public static class Input
	{
		public static Vector3 mousePosition;
		public static Vector3 acceleration;
		public static int touchCount;
		internal static bool buttonDown, buttonUp;
		internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();

		public static bool GetMouseButtonDown(int button) { return button == 0 && buttonDown; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && buttonUp; }
		public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }

		internal static void EndFrame() { buttonDown = buttonUp = false; keysDown.Clear(); }
		internal static void Clear() { EndFrame(); touchCount = 0; mousePosition = acceleration = Vector3.zero; }
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Unity keeps prefs on the device so they outlast the process; these live only in this
		/// dictionary and are lost when the process ends.
		/// </summary>
		static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();
		public static int GetInt(string key, int defaultValue = 0) { return prefs.TryGetValue(key, out var v) && v is int i ? i : defaultValue; }
		public static float GetFloat(string key, float defaultValue = 0f) { return prefs.TryGetValue(key, out var v) && v is float f ? f : defaultValue; }
		public static void SetInt(string key, int value) { prefs[key] = value; }
		public static void SetFloat(string key, float value) { prefs[key] = value; }
		public static bool HasKey(string key) { return prefs.ContainsKey(key); }
		public static void DeleteAll() { prefs.Clear(); }
	}

	public static class Screen
	{
		public static int width = 1136, height = 640;
		static int _sleepTimeout;
		public static int sleepTimeout { get { return _sleepTimeout; } set { _sleepTimeout = value; Console.WriteLine("Screen sleep timeout " + value); } }
		public static void SetResolution(int w, int h, bool fullscreen) { width = w; height = h; }
	}

	public static class SleepTimeout { public const int NeverSleep = -1; }

	public enum RuntimePlatform { IPhonePlayer, Android }

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.IPhonePlayer;
		public static int loadedLevel;
		public static string loadedLevelName;
		public static string openedURL;
		public static bool quit;

		public static void LoadLevel(string name) { Engine.pendingLevel = name; }
		public static void OpenURL(string url) { openedURL = url; Console.WriteLine("OpenURL " + url); }
		public static void Quit() { quit = true; Console.WriteLine("Quit"); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public static class iPhoneUtils
	{
		public static int vibrations;
		public static void Vibrate() { vibrations++; Console.WriteLine("Vibrate"); }
	}

	public class Texture : Object { }

	public class Material
	{
		public Color color = Color.white;
		public Texture mainTexture;
		public Vector2 mainTextureOffset;
		public void SetTextureOffset(string property, Vector2 offset) { mainTextureOffset = offset; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material();
		internal bool visible;
	}

	public class TextMesh : Component { public string text = ""; }
	public class GUIText : Behaviour { public string text = ""; }
	public class GUIStyle { }

	public class AudioSource : Behaviour
	{
		public float volume = 1f;
		public bool isPlaying;
		/// <summary>
		/// Unity clears isPlaying when a non-looping clip ends; this stub plays no clip and leaves
		/// isPlaying true until Stop.
		/// </summary>
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class ParticleEmitter : Component { public bool emit; }

	public enum WrapMode { Default, Loop }
	public enum PlayMode { StopSameLayer }
	public enum AnimationPlayMode { Stop }

	public class AnimationState { public WrapMode wrapMode; }

	/// <summary>Holds named clips; Play makes one the playing clip.</summary>
	public class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationState> clips = new Dictionary<string, AnimationState>();
		public string playing;

		public void AddClip(string name) { clips[name] = new AnimationState(); }
		public AnimationState this[string name] { get { return clips.TryGetValue(name, out var s) ? s : null; } }
		/// <summary>
		/// Unity plays nothing for an unknown clip; this stub still records the name, so IsPlaying
		/// for that name then returns true even though Play returned false.
		/// </summary>
		public bool Play(string name, PlayMode mode = PlayMode.StopSameLayer) { playing = name; return clips.ContainsKey(name); }
		public bool Play(string name, AnimationPlayMode mode) { return Play(name); }
		public bool IsPlaying(string name) { return playing == name; }
	}
}
