// Stand-in for the Unity engine's player loop and scene loading (stand-in only API, used by the
// host and the tests): scene builders registered in build order, the frame step, input from the host.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static readonly List<Rigidbody> bodies = new List<Rigidbody>();
		internal static readonly List<Collider> colliders = new List<Collider>();
		internal static readonly List<Renderer> renderers = new List<Renderer>();
		internal static readonly List<Camera> cameras = new List<Camera>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<KeyValuePair<Object, double>> destroys = new List<KeyValuePair<Object, double>>();
		static readonly List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
		internal static string pendingLevel;
		internal static int frame;

		/// <summary>Adds a scene builder; the order of registration is the build order.</summary>
		public static void Register(string scene, Action build) { scenes.Add(new KeyValuePair<string, Action>(scene, build)); }

		public static string SceneName(int index) { return scenes[index].Key; }

		/// <summary>Destroys everything and builds the named scene now.</summary>
		public static void Load(string scene)
		{
			int index = scenes.FindIndex(s => s.Key == scene);
			if (index < 0)
			{
				Console.WriteLine("Level '" + scene + "' (-1) couldn't be loaded because it has not been added to the build settings.");
				return;
			}
			Clear();
			Application.loadedLevel = index;
			Application.loadedLevelName = scene;
			Console.WriteLine("Scene: " + scene);
			scenes[index].Value();
		}

		/// <summary>One frame of dt seconds.</summary>
		public static void Step(float dt = 1f / 60f)
		{
			frame++;
			Time.deltaTime = dt;
			Time.time += dt;
			foreach (var b in behaviours.ToArray())
				if (!b.awoken && !b.destroyed) { b.awoken = true; Call(b, "Awake"); }
			foreach (var b in behaviours.ToArray())
				if (!b.started && !b.destroyed) { b.started = true; Call(b, "Start"); }
			foreach (var b in behaviours.ToArray())
				if (b.started && b.enabled && !b.destroyed) Call(b, "Update");
			Physics.Simulate(dt);
			CheckVisibility();
			foreach (var co in coroutines.ToArray())
				if (co.startedFrame != frame && Time.time + 1e-6 >= co.resumeAt) Resume(co);
			foreach (var d in destroys.ToArray())
				if (Time.time + 1e-6 >= d.Value) { destroys.Remove(d); Remove(d.Key); }
			if (pendingLevel != null) { string level = pendingLevel; pendingLevel = null; Load(level); }
			Input.EndFrame();
		}

		public static void Run(float seconds)
		{
			for (int i = 0, n = (int)Math.Round(seconds * 60f); i < n; i++) Step();
		}

		/// <summary>Aims the mouse at the named collider (with no name, where the mouse is), presses for one frame with one touch down, and releases.</summary>
		public static void Tap(string name = null)
		{
			if (name != null && !Aim(name)) return;
			Press(true);
			Step();
			Press(false);
			Step();
		}

		/// <summary>Moves the mouse to the named collider where it is in the main camera's view (its centre, or the nearest point of it on the screen), as a player can touch only what is on the screen.</summary>
		public static bool Aim(string name)
		{
			var cam = Camera.main;
			foreach (var c in colliders)
			{
				if (c.destroyed || c.name != name || cam == null) continue;
				float h = cam.orthographicSize, w = h * cam.aspect;
				Vector3 o = cam.transform.position, p = c.transform.position;
				p = new Vector3(Mathf.Clamp(p.x, o.x - w, o.x + w), Mathf.Clamp(p.y, o.y - h, o.y + h), p.z);
				if (p.x < c.min.x || p.x > c.max.x || p.y < c.min.y || p.y > c.max.y) continue;
				PointAt(p);
				return true;
			}
			Console.WriteLine("Nothing on the screen named " + name);
			return false;
		}

		/// <summary>Moves the mouse to the screen point of a world position.</summary>
		public static void PointAt(Vector3 world)
		{
			Input.mousePosition = Camera.main.WorldToScreenPoint(world);
		}

		/// <summary>Presses (down for the next frame, one touch) or releases the mouse button.</summary>
		public static void Press(bool down)
		{
			if (down) Input.buttonDown = true; else Input.buttonUp = true;
			Input.touchCount = down ? 1 : 0;
		}

		public static void Press(KeyCode key)
		{
			Input.keysDown.Add(key);
			Step();
		}

		public static void Tilt(float x) { Input.acceleration = new Vector3(x, Input.acceleration.y, Input.acceleration.z); }

		/// <summary>Sends OnApplicationPause to every script, as when the app goes to the background.</summary>
		public static void ApplicationPause(bool paused)
		{
			foreach (var b in behaviours.ToArray())
				if (!b.destroyed) Call(b, "OnApplicationPause", paused);
		}

		/// <summary>Clears the scene, the clock and the input; the game's statics stay.</summary>
		public static void Reset()
		{
			Clear();
			pendingLevel = null;
			Time.time = 0; Time.deltaTime = 0;
			Input.Clear();
		}

		// Destroys every object and forgets what the loop held for them.
		static void Clear()
		{
			foreach (var o in objects.ToArray()) Remove(o);
			objects.Clear(); behaviours.Clear(); bodies.Clear(); colliders.Clear(); renderers.Clear(); cameras.Clear();
			coroutines.Clear(); destroys.Clear();
			Physics.ClearContacts();
		}

		internal static void Added(Component c)
		{
			if (c is MonoBehaviour b) behaviours.Add(b);
			if (c is Rigidbody r) bodies.Add(r);
			if (c is Collider col) colliders.Add(col);
			if (c is Renderer ren) renderers.Add(ren);
			if (c is Camera cam) cameras.Add(cam);
		}

		internal static void ScheduleDestroy(Object obj, float t)
		{
			if (obj != null) destroys.Add(new KeyValuePair<Object, double>(obj, Time.time + t));
		}

		static void Remove(Object obj)
		{
			if (obj == null || obj.destroyed) return;
			obj.destroyed = true;
			if (obj is GameObject go)
			{
				foreach (var child in go.transform.children.ToArray()) Remove(child.gameObject);
				if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
				foreach (var c in go.components) { c.destroyed = true; Forget(c); }
				objects.Remove(go);
			}
			else if (obj is Component c)
			{
				c.gameObject.components.Remove(c);
				Forget(c);
			}
		}

		static void Forget(Component c)
		{
			if (c is MonoBehaviour b) { if (b.awoken) Call(b, "OnDestroy"); behaviours.Remove(b); coroutines.RemoveAll(co => co.owner == b); }
			if (c is Rigidbody r) bodies.Remove(r);
			if (c is Collider col) { colliders.Remove(col); Physics.Forget(col); }
			if (c is Renderer ren) renderers.Remove(ren);
			if (c is Camera cam) cameras.Remove(cam);
		}

		internal static void Resume(Coroutine co)
		{
			bool more;
			try { more = co.routine.MoveNext(); }
			catch (Exception e) { Report(e); more = false; }
			coroutines.Remove(co);
			if (!more) return;
			co.resumeAt = co.routine.Current is WaitForSeconds w ? Time.time + w.seconds : Time.time;
			co.startedFrame = frame;
			coroutines.Add(co);
		}

		static void CheckVisibility()
		{
			var cam = Camera.main;
			if (cam == null) return;
			foreach (var r in renderers.ToArray())
			{
				bool visible = cam.Sees(r.transform.position);
				if (visible == r.visible) continue;
				r.visible = visible;
				r.gameObject.Send(visible ? "OnBecameVisible" : "OnBecameInvisible", null, false, false);
			}
		}

		// Engine callbacks: the named method of the script's class or a base class, public or not.
		internal static void Call(Component c, string method, object arg = null)
		{
			var m = FindMethod(c.GetType(), method, arg, arg != null);
			if (m != null) Invoke(c, m, m.GetParameters().Length == 1 ? new[] { arg } : null);
		}

		internal static void Invoke(Component c, MethodInfo m, object[] args)
		{
			try
			{
				var result = m.Invoke(c, args);
				if (result is IEnumerator routine && c is MonoBehaviour b) b.StartCoroutine(routine);
			}
			catch (TargetInvocationException e) { Report(e.InnerException); }
		}

		static void Report(Exception e) { Console.WriteLine(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace); }

		// The most derived method of that name whose parameters fit the value (or takes none).
		internal static MethodInfo FindMethod(Type type, string name, object value, bool hasValue)
		{
			for (var t = type; t != null && t != typeof(Component); t = t.BaseType)
			{
				MethodInfo none = null;
				foreach (var m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (m.Name != name) continue;
					var ps = m.GetParameters();
					if (ps.Length == 0) none = m;
					else if (ps.Length == 1 && hasValue && (value == null ? !ps[0].ParameterType.IsValueType : ps[0].ParameterType.IsInstanceOfType(value)))
						return m;
				}
				if (none != null) return none;
			}
			return null;
		}
	}
}
