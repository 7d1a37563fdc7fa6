// Stand-in for the Unity engine's physics, camera and picking: plain boxes, gravity and velocity,
// contact messages, an orthographic camera and rays along +z. Not the engine's code.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool useGravity = true;
	}

	/// <summary>A box of the given size round its transform's position.</summary>
	public class Collider : Component
	{
		public bool isTrigger;
		/// <summary>
		/// A Unity BoxCollider's box scales and turns with its transform; this box ignores
		/// localScale and rotation and stays axis-aligned at this size.
		/// </summary>
		public Vector3 size = Vector3.one;

		internal Vector3 min { get { return transform.position - size * 0.5f; } }
		internal Vector3 max { get { return transform.position + size * 0.5f; } }
	}

	public struct ContactPoint
	{
		public Vector3 normal;
		public Vector3 point;
	}

	public class Collision
	{
		public Collider collider;
		public GameObject gameObject { get { return collider.gameObject; } }
		public Transform transform { get { return collider.transform; } }
		public ContactPoint[] contacts;
	}

	public struct Ray
	{
		public Vector3 origin;
		public Vector3 direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point;
		public float distance;
		public Transform transform { get { return collider.transform; } }
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);

		class Contact { public Collider a, b; public bool trigger; }
		static readonly List<Contact> contacts = new List<Contact>();

		internal static void ClearContacts() { contacts.Clear(); }
		internal static void Forget(Collider c) { contacts.RemoveAll(k => k.a == c || k.b == c); }

		internal static void Simulate(float dt)
		{
			foreach (var body in Engine.bodies.ToArray())
			{
				if (body.useGravity) body.velocity += gravity * dt;
				// Unity pushes solid bodies apart when they touch; here bodies only move by
				// velocity, and overlaps just send messages, so bodies pass through each other.
				body.transform.position += body.velocity * dt;
			}
			var cols = Engine.colliders.ToArray();
			var touching = new List<Contact>();
			for (int i = 0; i < cols.Length; i++)
				for (int j = i + 1; j < cols.Length; j++)
				{
					Collider a = cols[i], b = cols[j];
					if (a.gameObject == b.gameObject || (a.rigidbody == null && b.rigidbody == null)) continue;
					if (Overlap(a, b)) touching.Add(new Contact { a = a, b = b, trigger = a.isTrigger || b.isTrigger });
				}
			foreach (var old in contacts.ToArray())
			{
				var now = touching.FirstOrDefault(k => k.a == old.a && k.b == old.b);
				if (now == null || now.trigger != old.trigger) Send(old, "Exit");
			}
			foreach (var now in touching)
			{
				var old = contacts.FirstOrDefault(k => k.a == now.a && k.b == now.b);
				Send(now, old != null && old.trigger == now.trigger ? "Stay" : "Enter");
			}
			contacts.Clear();
			contacts.AddRange(touching);
		}

		static bool Overlap(Collider a, Collider b)
		{
			Vector3 amin = a.min, amax = a.max, bmin = b.min, bmax = b.max;
			return amin.x < bmax.x && bmin.x < amax.x && amin.y < bmax.y && bmin.y < amax.y && amin.z < bmax.z && bmin.z < amax.z;
		}

		static void Send(Contact k, string phase)
		{
			if (k.a.destroyed || k.b.destroyed) return;
			if (k.trigger)
			{
				k.a.gameObject.Send("OnTrigger" + phase, k.b, true, false);
				if (!k.b.destroyed && !k.a.destroyed) k.b.gameObject.Send("OnTrigger" + phase, k.a, true, false);
			}
			else
			{
				k.a.gameObject.Send("OnCollision" + phase, Hit(k.a, k.b), true, false);
				if (!k.b.destroyed && !k.a.destroyed) k.b.gameObject.Send("OnCollision" + phase, Hit(k.b, k.a), true, false);
			}
		}

		// The collision as the receiver sees it: the normal lies along the axis of least overlap and
		// points away from the other collider.
		static Collision Hit(Collider self, Collider other)
		{
			Vector3 d = self.transform.position - other.transform.position;
			Vector3 overlap = (self.size + other.size) * 0.5f - new Vector3(Math.Abs(d.x), Math.Abs(d.y), Math.Abs(d.z));
			Vector3 normal;
			if (overlap.x <= overlap.y && overlap.x <= overlap.z) normal = new Vector3(d.x < 0 ? -1 : 1, 0, 0);
			else if (overlap.y <= overlap.z) normal = new Vector3(0, d.y < 0 ? -1 : 1, 0);
			else normal = new Vector3(0, 0, d.z < 0 ? -1 : 1);
			return new Collision { collider = other, contacts = new[] { new ContactPoint { normal = normal, point = self.transform.position } } };
		}

		public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance = float.PositiveInfinity)
		{
			var hits = RaycastAll(ray, maxDistance);
			hit = hits.Length > 0 ? hits[0] : default(RaycastHit);
			return hits.Length > 0;
		}

		/// <summary>Every collider box under the ray's point (rays go along +z), nearest first.</summary>
		public static RaycastHit[] RaycastAll(Ray ray, float maxDistance = float.PositiveInfinity)
		{
			var hits = new List<RaycastHit>();
			foreach (var c in Engine.colliders)
			{
				Vector3 min = c.min, max = c.max;
				// The ray's direction is ignored. Each hit is measured along +z from the origin,
				// where Unity follows the given direction.
				if (ray.origin.x < min.x || ray.origin.x > max.x || ray.origin.y < min.y || ray.origin.y > max.y || max.z < ray.origin.z) continue;
				float distance = Math.Max(0, min.z - ray.origin.z);
				if (distance > maxDistance) continue;
				hits.Add(new RaycastHit { collider = c, distance = distance, point = new Vector3(ray.origin.x, ray.origin.y, ray.origin.z + distance) });
			}
			return hits.OrderBy(h => h.distance).ToArray();
		}
	}

	/// <summary>A plain orthographic camera; the main one is the camera tagged MainCamera.</summary>
	public class Camera : Behaviour
	{
		public float orthographicSize = 5f;
		public float aspect { get { return (float)Screen.width / Screen.height; } }

		public static Camera main { get { return Engine.cameras.FirstOrDefault(c => !c.destroyed && c.tag == "MainCamera"); } }

		public Ray ScreenPointToRay(Vector3 screen)
		{
			Vector3 p = transform.position;
			float x = p.x + (screen.x / Screen.width - 0.5f) * 2 * orthographicSize * aspect;
			float y = p.y + (screen.y / Screen.height - 0.5f) * 2 * orthographicSize;
			return new Ray(new Vector3(x, y, p.z), new Vector3(0, 0, 1));
		}

		public Vector3 WorldToScreenPoint(Vector3 world)
		{
			Vector3 p = transform.position;
			return new Vector3(((world.x - p.x) / (2 * orthographicSize * aspect) + 0.5f) * Screen.width,
				((world.y - p.y) / (2 * orthographicSize) + 0.5f) * Screen.height, world.z - p.z);
		}

		internal bool Sees(Vector3 world)
		{
			// Unity judges visibility by a renderer's bounds in any camera; this stub tests only
			// the transform's position against the main camera's screen.
			Vector3 s = WorldToScreenPoint(world);
			return s.x >= 0 && s.x <= Screen.width && s.y >= 0 && s.y <= Screen.height;
		}
	}
}
