// Stand-in for the engine's player loop and 2D physics, which cannot be had here: the host registers
// a builder for each scene, sets the touch for a frame and steps frames.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Player
	{
		public static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		public static List<GameObject> objects = new List<GameObject>();
		public static Touch? touch;
		static HashSet<MonoBehaviour> awoken = new HashSet<MonoBehaviour>(), started = new HashSet<MonoBehaviour>();

		/// <summary>
		/// Drops every object, kept ones too, and every setting: a fresh start of the program.
		/// </summary>
		public static void Reset()
		{
			objects.ForEach(o => o.destroyed = true);
			objects.Clear();
			PlayerPrefs.values.Clear();
			Application.pending = null;
			touch = null;
		}

		/// <summary>
		/// One frame of 1/50 s: FixedUpdate, a physics step and Update; then, between frames, a
		/// pending scene load, and Awake and Start of the behaviours that are new.
		/// </summary>
		public static void Step()
		{
			Send("FixedUpdate");
			Physics2D.Simulate(Time.deltaTime);
			Send("Update");
			AsyncOperation load = Application.pending;
			if (load != null && load.allowSceneActivation)
			{
				Application.pending = null;
				objects.Where(o => !o.kept).ToList().ForEach(o => o.destroyed = true);
				objects.RemoveAll(o => o.destroyed);
				Application.loadedLevelName = load.level;
				Console.WriteLine("scene " + load.level);
				scenes[load.level]();
			}
			Send("Awake", awoken);
			Send("Start", started);
		}

		/// <summary>
		/// Sends the message to each live behaviour, or only to those that the set does not yet hold.
		/// </summary>
		static void Send(string message, HashSet<MonoBehaviour> once = null)
		{
			foreach (MonoBehaviour behaviour in objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList())
			{
				if (behaviour != null && (once == null || once.Add(behaviour)))
				{
					behaviour.Call(message);
				}
			}
			objects.RemoveAll(o => o.destroyed);
		}
	}

	public static class Physics2D
	{
		public static Vector2 gravity = new Vector2(0, -9.81f);

		static IEnumerable<Collider2D> Colliders() => Player.objects.Select(o => o.GetComponent<Collider2D>()).Where(c => c != null && c.enabled);

		public static Collider2D OverlapPoint(Vector2 point) => Colliders().FirstOrDefault(c => c.Contains(point));

		/// <summary>
		/// Moves each body that is not kinematic. A body lands on top of a solid box only; it enters a
		/// trigger once while it overlaps it. Both objects hear of a contact.
		/// </summary>
		internal static void Simulate(float step)
		{
			foreach (Rigidbody2D body in Player.objects.Select(o => o.GetComponent<Rigidbody2D>()).Where(b => b != null && !b.isKinematic).ToList())
			{
				Collider2D own = body.collider2D;
				float bottom = own.Bottom;
				body.velocity += (gravity + body.force) * step;
				body.force = new Vector2();
				body.transform.position += body.velocity * step;
				List<Collider2D> touching = new List<Collider2D>();
				foreach (Collider2D solid in Colliders().Where(c => c != own && !c.isTrigger && c.OverlapsX(own)))
				{
					if (body.velocity.y <= 0 && bottom >= solid.Top - 0.01f && own.Bottom <= solid.Top)
					{
						body.transform.position += new Vector3(0, solid.Top - own.Bottom, 0);
						body.velocity.y = 0;
						touching.Add(solid);
					}
				}
				touching.AddRange(Colliders().Where(c => c != own && c.isTrigger && c.Overlaps(own)));
				// Contacts that ended are told before those that began.
				foreach (Collider2D other in body.contacts.Except(touching).Where(c => !c.isTrigger))
				{
					Contact(own, other, "OnCollisionExit2D");
				}
				foreach (Collider2D other in touching.Except(body.contacts))
				{
					Contact(own, other, other.isTrigger ? "OnTriggerEnter2D" : "OnCollisionEnter2D");
				}
				body.contacts = touching;
			}
		}

		static void Contact(Collider2D own, Collider2D other, string message)
		{
			own.gameObject.SendMessage(message);
			other.gameObject.SendMessage(message);
		}
	}
}
