// Stand-in for the Unity engine (namespace UnityEngine), which can't be had here: a plain scene of
// GameObjects and components with Unity's life cycle (Awake, OnEnable, Start, Update, OnDisable),
// coroutines, game time and saved prefs. Engine is not Unity API: it runs the frames Unity's player would.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<Routine> routines = new List<Routine>();
		static int frameCount;

		class Routine { public MonoBehaviour owner; public IEnumerator body; public int frame; public float at; }

		/// <summary>One frame: pending Starts, then Updates, then the coroutines that are due, then time moves on.</summary>
		public static void Frame()
		{
			foreach (MonoBehaviour b in Live().Where(b => !b.started))
			{
				b.started = true;
				if (Send(b, "Start") is IEnumerator start)
					b.StartCoroutine(start);
			}
			foreach (MonoBehaviour b in Live().Where(b => b.started))
				Send(b, "Update");
			foreach (Routine r in routines.Where(r => r.frame < frameCount && Time.time >= r.at).ToList())
			{
				if (r.owner.gameObject.activeInHierarchy) Step(r);
				else routines.Remove(r);
			}
			frameCount++;
			Time.time += Time.deltaTime;
		}

		public static void Run(float seconds)
		{
			for (int i = (int)Math.Round(seconds / Time.deltaTime); i > 0; i--)
				Frame();
		}

		/// <summary>Empties the scene and sets game time back to 0.</summary>
		public static void Reset()
		{
			objects.Clear();
			routines.Clear();
			Time.time = 0f;
			Application.loadedLevel = -1;
			Application.loadedLevelName = null;
		}

		static List<MonoBehaviour> Live()
		{
			return objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<MonoBehaviour>().Where(b => b.enabled).ToList();
		}

		internal static void StartRoutine(MonoBehaviour owner, IEnumerator body)
		{
			Routine r = new Routine { owner = owner, body = body };
			routines.Add(r);
			Step(r);
		}

		static void Step(Routine r)
		{
			bool more = false;
			try { more = r.body.MoveNext(); }
			catch (Exception e) { Report(e); }
			if (!more) { routines.Remove(r); return; }
			r.frame = frameCount;
			// Only WaitForSeconds delays the resume by game time; any other yielded value,
			// WaitForEndOfFrame included, resumes in the next frame, unlike Unity, which resumes
			// WaitForEndOfFrame at the end of the same frame.
			r.at = r.body.Current is WaitForSeconds wait ? Time.time + wait.seconds : 0f;
		}

		/// <summary>Calls a message method by name, private ones included; what it throws is printed.</summary>
		internal static object Send(object target, string message)
		{
			for (Type t = target.GetType(); t != null; t = t.BaseType)
			{
				MethodInfo m = t.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				if (m == null) continue;
				try { return m.Invoke(target, null); }
				catch (TargetInvocationException e) { Report(e.InnerException); }
				return null;
			}
			return null;
		}

		static void Report(Exception e)
		{
			Debug.LogError(e.GetType().Name + ": " + e.Message);
		}
	}

	public class Object
	{
		public virtual string name { get; set; }

		public static Object[] FindObjectsOfType(Type type)
		{
			return Engine.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).Where(type.IsInstanceOfType).ToArray<Object>();
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		public bool activeSelf { get; private set; }
		public Transform transform { get; private set; }
		public GameObject gameObject { get { return this; } }

		public GameObject(string name)
		{
			this.name = name;
			activeSelf = true;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public bool activeInHierarchy
		{
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public static GameObject Find(string name)
		{
			return Engine.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
		}

		public void SetActive(bool value)
		{
			if (activeSelf == value) return;
			bool was = activeInHierarchy;
			activeSelf = value;
			if (was != activeInHierarchy) Activate(value);
		}

		void Activate(bool on)
		{
			foreach (Component c in components.ToList()) c.Activate(on);
			foreach (Transform child in transform.ToList())
				if (child.gameObject.activeSelf) child.gameObject.Activate(on);
		}

		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			if (transform != null && activeInHierarchy) c.Activate(true);
			return c;
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component GetComponent(Type type) { return components.FirstOrDefault(type.IsInstanceOfType); }
		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
		public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }

		/// <summary>This object and its descendants, leaving out inactive objects; disabled components stay in.</summary>
		public T[] GetComponentsInChildren<T>()
		{
			if (!activeInHierarchy) return new T[0];
			return components.OfType<T>().Concat(transform.SelectMany(child => child.gameObject.GetComponentsInChildren<T>())).ToArray();
		}
	}

	public class Component : Object
	{
		internal bool awoken, started;
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		internal void Activate(bool on)
		{
			if (on && !awoken) { awoken = true; Engine.Send(this, "Awake"); }
			if (!(this is Behaviour b) || b.enabled) Engine.Send(this, on ? "OnEnable" : "OnDisable");
		}

		public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public T GetComponentInChildren<T>() { return gameObject.GetComponentsInChildren<T>().FirstOrDefault(); }
		public T[] GetComponentsInChildren<T>() { return gameObject.GetComponentsInChildren<T>(); }
	}

	public class Transform : Component, IEnumerable<Transform>
	{
		readonly List<Transform> children = new List<Transform>();
		Transform _parent;
		public Vector3 localScale = new Vector3(1f, 1f, 1f);
		public Vector3 localPosition;

		public Transform parent
		{
			get { return _parent; }
			set
			{
				if (_parent != null) _parent.children.Remove(this);
				_parent = value;
				if (value != null) value.children.Add(this);
			}
		}

		public IEnumerator<Transform> GetEnumerator() { return children.GetEnumerator(); }
		IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
	}

	public class Behaviour : Component
	{
		bool _enabled = true;

		public bool enabled
		{
			get { return _enabled; }
			set
			{
				if (_enabled == value) return;
				bool live = gameObject.activeInHierarchy;
				if (live && !value) Activate(false);
				_enabled = value;
				if (live && value) Activate(true);
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		public void StartCoroutine(IEnumerator routine) { Engine.StartRoutine(this, routine); }
		public static void print(object message) { Debug.Log(message); }
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
		{
			return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
		}

		/// <summary>
		/// Exact comparison on each axis, unlike Unity, whose == counts nearly equal vectors as
		/// equal; Equals is exact in both.
		/// </summary>
		public static bool operator ==(Vector3 a, Vector3 b) { return a.x == b.x && a.y == b.y && a.z == b.z; }
		public static bool operator !=(Vector3 a, Vector3 b) { return !(a == b); }
		public override bool Equals(object other) { return other is Vector3 v && this == v; }
		public override int GetHashCode() { return (x, y, z).GetHashCode(); }
		public override string ToString() { return "(" + x + ", " + y + ", " + z + ")"; }
	}

	/// <summary>Saved ints, kept per device in one file in the user's home folder; an unset key reads 0.</summary>
	public static class PlayerPrefs
	{
		static readonly string file = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".menu-playerprefs");
		static Dictionary<string, int> prefs;

		static Dictionary<string, int> Prefs
		{
			get
			{
				return prefs ??= File.Exists(file)
					? File.ReadAllLines(file).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
					: new Dictionary<string, int>();
			}
		}

		public static int GetInt(string key) { return Prefs.TryGetValue(key, out int value) ? value : 0; }
		public static void SetInt(string key, int value) { Prefs[key] = value; }
		public static void DeleteAll() { Prefs.Clear(); }
		public static void Save() { File.WriteAllLines(file, Prefs.Select(p => p.Key + "=" + p.Value)); }
	}

	/// <summary>No scene is loaded: a load is recorded, printed and sent to the live components as OnLevelWasLoaded.</summary>
	public static class Application
	{
		public static int loadedLevel { get; internal set; } = -1;
		public static string loadedLevelName { get; internal set; }

		public static void LoadLevel(int index) { Loaded(index, "level " + index); }
		public static void LoadLevel(string name) { Loaded(-1, name); }

		static void Loaded(int index, string name)
		{
			loadedLevel = index;
			loadedLevelName = name;
			Debug.Log("Loaded " + name);
			// Unity passes OnLevelWasLoaded the level index, but Send finds only parameterless
			// methods, so a handler declared with an int parameter is not called here.
			foreach (Object c in Object.FindObjectsOfType(typeof(Component)))
				Engine.Send(c, "OnLevelWasLoaded");
		}

		/// <summary>
		/// Only prints the address, where Unity opens it in the browser.
		/// </summary>
		public static void OpenURL(string url) { Debug.Log("Opens " + url); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogError(object message) { Console.Error.WriteLine(message); }
	}

	public static class Time
	{
		public static float time { get; internal set; }
		/// <summary>
		/// A fixed step of 1/32 s, so Engine.Run(1f) is 32 frames; in Unity the frame time varies.
		/// </summary>
		public static float deltaTime { get { return 1f / 32f; } }
	}

	/// <summary>Plays no motion: it is playing for length seconds of game time.</summary>
	public class Animation : Behaviour
	{
		public float length = 0.5f;
		float end = -1f;
		public bool isPlaying { get { return Time.time < end; } }

		public void Play()
		{
			end = Time.time + length;
			Debug.Log("Animation plays on " + name);
		}
	}

	/// <summary>Makes no sound: Play prints what would be heard.</summary>
	public class AudioSource : Behaviour
	{
		public float volume = 1f;
		public bool mute;
		public bool isPlaying { get; private set; }

		public void Play()
		{
			// isPlaying never turns false again here, unlike Unity, where it does when the clip
			// ends or is stopped.
			isPlaying = true;
			Debug.Log("Sound " + name + " plays at volume " + volume.ToString("0.00") + (mute ? ", muted" : ""));
		}
	}

	public class WaitForEndOfFrame { }

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		/// <summary>
		/// The listed types are ignored, unlike Unity, which adds missing required components when
		/// the script is added, so each script's partners must be added by hand, as MenuScene.Build
		/// does.
		/// </summary>
		public RequireComponent(params Type[] types) { }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute { }
}
