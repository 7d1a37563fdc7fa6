// Stand-in for the Unity engine (objects, components, transforms, messages): a plain in-memory
// replacement so the game's scripts run without the engine. Not the engine's code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		/// <summary>
		/// Unity overloads == so that a destroyed object compares equal to null; this stub has no
		/// such operator, so a reference to a destroyed object stays non-null and only this flag
		/// marks it.
		/// </summary>
		internal bool destroyed;
		public virtual string name { get; set; }

		public static void Destroy(Object obj, float t = 0f) { Engine.ScheduleDestroy(obj, t); }
		public static void DestroyObject(Object obj, float t = 0f) { Destroy(obj, t); }
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		public string tag = "Untagged";
		public Transform transform { get; private set; }

		public GameObject() : this("GameObject") { }
		public GameObject(string name)
		{
			this.name = name;
			Engine.objects.Add(this);
			transform = AddComponent<Transform>();
		}

		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T();
			c.gameObject = this;
			components.Add(c);
			// Unity calls a new script's Awake inside AddComponent; here Awake waits for the next
			// Engine.Step, which runs it just before Start.
			Engine.Added(c);
			return c;
		}

		public T GetComponent<T>() where T : class
		{
			foreach (var c in components)
				if (c is T t) return t;
			return null;
		}

		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public GUIText guiText { get { return GetComponent<GUIText>(); } }

		public void SendMessage(string methodName) { Send(methodName, null, false, true); }
		public void SendMessage(string methodName, object value) { Send(methodName, value, true, true); }

		// Calls the method of that name on every script of this object; returns whether one took it.
		internal bool Send(string methodName, object value, bool hasValue, bool warn)
		{
			bool taken = false;
			foreach (var c in components.ToArray())
			{
				var m = Engine.FindMethod(c.GetType(), methodName, value, hasValue);
				if (m == null) continue;
				taken = true;
				Engine.Invoke(c, m, m.GetParameters().Length == 1 ? new[] { value } : null);
			}
			if (!taken && warn)
				Console.WriteLine("SendMessage " + methodName + " has no receiver!");
			return taken;
		}

		public static GameObject Find(string name)
		{
			foreach (var o in Engine.objects)
				if (!o.destroyed && o.name == name) return o;
			return null;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public T GetComponent<T>() where T : class { return gameObject.GetComponent<T>(); }
		public Renderer renderer { get { return gameObject.renderer; } }
		public Animation animation { get { return gameObject.animation; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public Collider collider { get { return gameObject.collider; } }
		public GUIText guiText { get { return gameObject.guiText; } }
		public void SendMessage(string methodName) { gameObject.SendMessage(methodName); }
		public void SendMessage(string methodName, object value) { gameObject.SendMessage(methodName, value); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal double resumeAt;
		internal int startedFrame;
	}

	public class YieldInstruction { }

	public class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			var co = new Coroutine { owner = this, routine = routine, startedFrame = Engine.frame };
			Engine.Resume(co);
			return co;
		}

		public static void print(object message) { Debug.Log(message); }
	}

	public class Transform : Component
	{
		private Transform _parent;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		public Quaternion rotation = Quaternion.identity;

		// Translation only: a child's world position is its parent's plus its localPosition.
		public Vector3 position
		{
			get { return _parent == null ? localPosition : _parent.position + localPosition; }
			set { localPosition = _parent == null ? value : value - _parent.position; }
		}

		// Setting the parent keeps the world position.
		public Transform parent
		{
			get { return _parent; }
			set
			{
				Vector3 world = position;
				if (_parent != null) _parent.children.Remove(this);
				_parent = value;
				if (_parent != null) _parent.children.Add(this);
				position = world;
			}
		}

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
	}
}
