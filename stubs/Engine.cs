// Stand-in for part of the Unity 4 engine API (UnityEngine), not Unity itself: the frame loop, time,
// scene loading, input, screen, player prefs and URL escaping. Engine is this stand-in's own host side,
// not Unity's API: the example host registers its scene builders and input with it and runs frames.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		/// <summary>The builder of each scene, by build index.</summary>
		public static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
		/// <summary>The running scene's objects, children included, in the order they were made.</summary>
		public static readonly List<GameObject> objects = new List<GameObject>();
		/// <summary>The last frame's GUI calls.</summary>
		public static readonly List<(string kind, Rect rect, string text)> gui = new List<(string kind, Rect rect, string text)>();

		internal static readonly List<KeyValuePair<Object, float>> doomed = new List<KeyValuePair<Object, float>>();
		internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
		internal static Vector2? click;
		internal static string typed = "";
		internal static int frame, levelFrame, level = -1, nextLevel = -1;
		static readonly HashSet<KeyValuePair<Collider, Collider>> touching = new HashSet<KeyValuePair<Collider, Collider>>();

		/// <summary>Takes the object and its children out of the scene, to be copied by Instantiate and never run itself.</summary>
		public static Transform Prefab(GameObject prefab)
		{
			objects.Remove(prefab);
			foreach (Transform child in prefab.transform.children) Prefab(child.gameObject);
			return prefab.transform;
		}

		/// <summary>A click at a GUI point (pixels from top-left) for the next frame.</summary>
		public static void Click(float x, float y) { click = new Vector2(x, y); }

		public static void Press(KeyCode key) { keys.Add(key); }

		public static void Type(string text) { typed += text; }

		/// <summary>Clears the running scene and builds scene n.</summary>
		public static void Load(int n)
		{
			Console.WriteLine("load level " + n);
			foreach (GameObject g in objects) g.destroyed = true;
			objects.Clear();
			doomed.Clear();
			touching.Clear();
			nextLevel = -1;
			level = n;
			levelFrame = frame;
			scenes[n]();
		}

		/// <summary>One frame: Start where due, triggers, Update, OnGUI, then what was destroyed or loaded.</summary>
		public static void Frame()
		{
			frame++;
			GameObject[] now = objects.ToArray();
			List<MonoBehaviour> running = Running(now);
			foreach (MonoBehaviour b in running)
			{
				if (b.started) continue;
				b.started = true;
				Send(b, "Start");
			}
			Triggers(now);
			foreach (MonoBehaviour b in running) Send(b, "Update");
			gui.Clear();
			foreach (MonoBehaviour b in running) Send(b, "OnGUI");
			click = null;
			typed = "";
			keys.Clear();
			foreach (KeyValuePair<Object, float> d in doomed.ToArray())
			{
				if (d.Value > Time.time) continue;
				doomed.Remove(d);
				Remove(d.Key);
			}
			if (nextLevel >= 0) Load(nextLevel);
		}

		static List<MonoBehaviour> Running(GameObject[] now)
		{
			List<MonoBehaviour> running = new List<MonoBehaviour>();
			foreach (GameObject g in now)
				foreach (Component c in g.components.ToArray())
				{
					MonoBehaviour b = c as MonoBehaviour;
					if (b && b.enabled && g.activeInHierarchy) running.Add(b);
				}
			return running;
		}

		/// <summary>Calls the message on the behaviour if its class has it; an exception is printed, as Unity logs it, and the frame goes on.</summary>
		static void Send(MonoBehaviour b, string message, params object[] args)
		{
			if (!b.enabled || !b.gameObject.activeInHierarchy) return;
			MethodInfo m = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null) return;
			try { m.Invoke(b, args); }
			catch (TargetInvocationException e) { Console.WriteLine(e.InnerException.GetType().Name + ": " + e.InnerException.Message); }
		}

		/// <summary>OnTriggerEnter on both objects when two colliders' boxes (position and localScale) begin to overlap.</summary>
		static void Triggers(GameObject[] now)
		{
			List<Collider> colliders = new List<Collider>();
			foreach (GameObject g in now)
			{
				Collider c = (Collider)g.GetComponent(typeof(Collider));
				if (c && g.activeInHierarchy) colliders.Add(c);
			}
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++)
				{
					KeyValuePair<Collider, Collider> pair = new KeyValuePair<Collider, Collider>(colliders[i], colliders[j]);
					if (!Overlap(pair.Key.transform, pair.Value.transform)) touching.Remove(pair);
					else if (touching.Add(pair))
					{
						foreach (Component c in pair.Key.gameObject.components.ToArray()) if (c is MonoBehaviour) Send((MonoBehaviour)c, "OnTriggerEnter", pair.Value);
						foreach (Component c in pair.Value.gameObject.components.ToArray()) if (c is MonoBehaviour) Send((MonoBehaviour)c, "OnTriggerEnter", pair.Key);
					}
				}
		}

		static bool Overlap(Transform a, Transform b)
		{
			Vector3 d = a.position - b.position, s = a.localScale, t = b.localScale;
			return Math.Abs(d.x) * 2 < Math.Abs(s.x) + Math.Abs(t.x) && Math.Abs(d.y) * 2 < Math.Abs(s.y) + Math.Abs(t.y) && Math.Abs(d.z) * 2 < Math.Abs(s.z) + Math.Abs(t.z);
		}

		static void Remove(Object o)
		{
			Component c = o as Component;
			if (c) c.gameObject.components.Remove(c);
			GameObject g = o as GameObject;
			if (g)
			{
				foreach (Transform child in g.transform.children.ToArray()) Remove(child.gameObject);
				if (g.transform.parent) g.transform.parent.children.Remove(g.transform);
				objects.Remove(g);
			}
			if (o) o.destroyed = true;
		}
	}

	public static class Time
	{
		public static float deltaTime { get { return 1 / 60f; } }
		public static float time { get { return Engine.frame * deltaTime; } }
		public static float timeSinceLevelLoad { get { return (Engine.frame - Engine.levelFrame) * deltaTime; } }
	}

	public static class Application
	{
		public static int loadedLevel { get { return Engine.level; } }

		/// <summary>Scene index is loaded at the end of the frame.</summary>
		public static void LoadLevel(int index) { Engine.nextLevel = index; }

		/// <summary>There is no browser; the address is printed and nothing is fetched.</summary>
		public static void OpenURL(string url) { Console.WriteLine("open URL " + url); }
	}

	public enum KeyCode { Escape }

	public static class Input
	{
		/// <summary>Pixels from the bottom-left of the screen; set by the host.</summary>
		public static Vector3 mousePosition;

		/// <summary>True only in the frame after the key was pressed.</summary>
		public static bool GetKeyDown(KeyCode key) { return Engine.keys.Contains(key); }
	}

	public static class Screen
	{
		public static int width, height;
	}

	/// <summary>Kept for the run only.</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, string> values = new Dictionary<string, string>();

		public static string GetString(string key, string defaultValue) { string v; return values.TryGetValue(key, out v) ? v : defaultValue; }

		public static void SetString(string key, string value) { values[key] = value; }
	}

	public class WWW
	{
		/// <summary>Escapes text for a URL query: a space becomes +, other reserved characters %XX.</summary>
		public static string EscapeURL(string s) { return System.Net.WebUtility.UrlEncode(s); }
	}
}
