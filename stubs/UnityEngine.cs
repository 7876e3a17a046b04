// Stand-in for the game engine's scripting API, which cannot be had here: only the members that the
// scripts call, enough for them to run in the text host. It does not imitate the engine.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
		public static Vector2 operator *(Vector2 a, float f) => new Vector2(a.x * f, a.y * f);
		public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
	}

#pragma warning disable 660, 661
	/// <summary>
	/// A destroyed object compares equal to null, as in the engine.
	/// </summary>
	public class Object
	{
		public string name;
		internal virtual bool Gone => false;

		public static bool operator ==(Object a, Object b)
		{
			bool aGone = a is null || a.Gone, bGone = b is null || b.Gone;
			return aGone || bGone ? aGone && bGone : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) => !(a == b);
		public static void Destroy(GameObject target) => target.destroyed = true;
		public static void DontDestroyOnLoad(GameObject target) => target.kept = true;
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool destroyed, kept;
		public readonly Transform transform;
		internal override bool Gone => destroyed;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Player.objects.Add(this);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

		/// <summary>
		/// Calls the named method, without arguments, on each behaviour that has one.
		/// </summary>
		public void SendMessage(string message)
		{
			foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>())
			{
				behaviour.Call(message);
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		internal override bool Gone => gameObject.destroyed;
		public Transform transform => gameObject.transform;
		public Renderer renderer => GetComponent<Renderer>();
		public Collider2D collider2D => GetComponent<Collider2D>();
		public Rigidbody2D rigidbody2D => GetComponent<Rigidbody2D>();
		public AudioSource audio => GetComponent<AudioSource>();
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
	}

	public class MonoBehaviour : Component
	{
		internal void Call(string message) => GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
			?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
	}

	/// <summary>
	/// A child moves with its parent; scale stays the object's own.
	/// </summary>
	public class Transform : Component
	{
		public Transform parent;
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);

		public Vector3 position
		{
			get => parent == null ? localPosition : parent.position + localPosition;
			set => localPosition = parent == null ? value : value - parent.position;
		}

		public void Translate(Vector3 translation) => localPosition += translation;
	}

	public class Texture2D : Object { }

	public class Material : Object
	{
		public Texture2D mainTexture;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material();
	}

	public class Mesh : Object
	{
		public Vector2[] uv;
	}

	public class MeshFilter : Component
	{
		public Mesh mesh = new Mesh();
	}

	/// <summary>
	/// A box the size of its transform's scale, centred on its position.
	/// </summary>
	public class Collider2D : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		internal float Left => transform.position.x - transform.localScale.x / 2;
		internal float Right => transform.position.x + transform.localScale.x / 2;
		internal float Bottom => transform.position.y - transform.localScale.y / 2;
		internal float Top => transform.position.y + transform.localScale.y / 2;
		internal bool Contains(Vector2 point) => Left <= point.x && point.x <= Right && Bottom <= point.y && point.y <= Top;
		internal bool OverlapsX(Collider2D other) => Left < other.Right && other.Left < Right;
		internal bool Overlaps(Collider2D other) => OverlapsX(other) && Bottom < other.Top && other.Bottom < Top;
	}

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public bool isKinematic;
		internal Vector2 force;
		internal List<Collider2D> contacts = new List<Collider2D>();

		/// <summary>
		/// A force over the next physics step, on a body of mass 1.
		/// </summary>
		public void AddForce(Vector2 added) => force += added;
	}

	/// <summary>
	/// Plays no animation: a trigger, the one thing a person would see happen at once, is printed.
	/// </summary>
	public class Animator : Component
	{
		public bool enabled = true;
		public void SetBool(string name, bool value) { }
		public void SetFloat(string name, float value) { }
		public void SetTrigger(string name) => Console.WriteLine("animation " + gameObject.name + " " + name);
	}

	public class AudioClip : Object { }

	/// <summary>
	/// Prints what a person would hear.
	/// </summary>
	public class AudioSource : Component
	{
		public AudioClip clip;
		public bool loop;
		public void Play() => Console.WriteLine("music " + clip.name + (loop ? " starts, looping" : " starts"));
		public void Stop() => Console.WriteLine("music " + clip.name + " stops");
		public void PlayOneShot(AudioClip sound) => Console.WriteLine("sound " + sound.name);
	}

	/// <summary>
	/// Screen points equal world points.
	/// </summary>
	public class Camera
	{
		public static Camera main = new Camera();
		public Vector3 ScreenToWorldPoint(Vector3 point) => point;
	}

	public enum TouchPhase { Began, Ended }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	/// <summary>
	/// The host sets at most one touch for a frame in Player.touch.
	/// </summary>
	public static class Input
	{
		public static Touch[] touches => Player.touch == null ? new Touch[0] : new[] { Player.touch.Value };
		public static int touchCount => touches.Length;
		public static Touch GetTouch(int index) => touches[index];
	}

	/// <summary>
	/// Kept in memory; a missing key reads 0 or "".
	/// </summary>
	public static class PlayerPrefs
	{
		internal static Dictionary<string, object> values = new Dictionary<string, object>();
		public static int GetInt(string key) => values.TryGetValue(key, out object value) ? (int)value : 0;
		public static string GetString(string key) => values.TryGetValue(key, out object value) ? (string)value : "";
		public static void SetInt(string key, int value) => values[key] = value;
		public static void SetString(string key, string value) => values[key] = value;
	}

	public class AsyncOperation
	{
		public bool allowSceneActivation = true;
		internal string level;
	}

	/// <summary>
	/// A load waits for the end of the frame, and an async one also for allowSceneActivation.
	/// </summary>
	public static class Application
	{
		public static string loadedLevelName;
		internal static AsyncOperation pending;
		public static void LoadLevel(string name) => LoadLevelAsync(name);
		public static AsyncOperation LoadLevelAsync(string name) => pending = new AsyncOperation { level = name };
	}

	public static class Time
	{
		public const float deltaTime = 0.02f;
	}

	public static class Random
	{
		static System.Random random = new System.Random();

		/// <summary>
		/// The upper bound is excluded.
		/// </summary>
		public static int Range(int min, int max) => random.Next(min, max);
	}

	/// <summary>
	/// Forwards to the active platform, which an SDK's Activate sets.
	/// </summary>
	public static class Social
	{
		public static ISocialPlatform Active;
		public static ISocialPlatform localUser => Active;
		public static void ReportProgress(string id, double progress, Action<bool> callback) => Active.ReportProgress(id, progress, callback);
		public static void ReportScore(long score, string board, Action<bool> callback) => Active.ReportScore(score, board, callback);
		public static void ShowLeaderboardUI() => Active.ShowLeaderboardUI();
		public static void ShowAchievementsUI() => Active.ShowAchievementsUI();
	}
}

namespace UnityEngine.SocialPlatforms
{
	public interface ISocialPlatform
	{
		void Authenticate(Action<bool> callback);
		void ReportProgress(string id, double progress, Action<bool> callback);
		void ReportScore(long score, string board, Action<bool> callback);
		void ShowLeaderboardUI();
		void ShowAchievementsUI();
	}
}
