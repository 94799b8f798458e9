// Stand-in for the Unity engine (Unity is not to be had here): the frame loop and the static services the scripts call.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public enum KeyCode { Space }

	public static class Engine {
		public static List<GameObject> objects = new List<GameObject>();
		public static Action<string> build;
		public static int frame;
		public static bool space, mouse;
		public static Vector3 point;
		static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

		public static void Load(string level) {
			objects.Clear();
			touching.Clear();
			build(level);
		}

		// the message methods are private, so they are found by reflection
		static void Send(MonoBehaviour b, string message, params object[] args) {
			MethodInfo m = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null) m.Invoke(b, args);
		}

		static void SendAll(GameObject o, string message, params object[] args) {
			foreach (MonoBehaviour b in o.components.OfType<MonoBehaviour>()) Send(b, message, args);
		}

		static bool Holds(Collider2D c, Vector3 p, Vector3 size) {
			Vector3 q = c.transform.position;
			return Math.Abs(p.x - q.x) < (c.size.x + size.x) / 2 && Math.Abs(p.y - q.y) < (c.size.y + size.y) / 2;
		}

		public static void Frame() {
			frame++;
			List<MonoBehaviour> all = objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
			foreach (MonoBehaviour b in all) if (!b.started) { b.started = true; Send(b, "Start"); }
			foreach (MonoBehaviour b in all) Send(b, "Update");
			GUILayout.drawn.Clear();
			foreach (MonoBehaviour b in all) Send(b, "OnGUI");
			List<Collider2D> colliders = objects.Select(o => o.collider2D).Where(c => c != null && c.enabled).ToList();
			HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)>();
			foreach (Collider2D a in colliders)
				foreach (Collider2D c in colliders)
					if (a != c && Holds(a, c.transform.position, c.size)) now.Add((a, c));
			// Unlike Unity, which needs a Rigidbody2D and a trigger collider, here any two enabled
			// colliders whose boxes overlap each get OnTriggerEnter2D once, on the frame the
			// overlap starts.
			foreach ((Collider2D a, Collider2D c) in now.Except(touching)) SendAll(a.gameObject, "OnTriggerEnter2D", c);
			touching = now;
			if (mouse) foreach (Collider2D c in colliders) if (Holds(c, point, new Vector3())) SendAll(c.gameObject, "OnMouseDown");
			space = mouse = false;
			if (Application.level != null) {
				Console.WriteLine("level " + Application.level);
				string level = Application.level;
				Application.level = null;
				Load(level);
			}
		}
	}

	public static class Input {
		public static bool GetKeyDown(KeyCode key) { return key == KeyCode.Space && Engine.space; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && Engine.mouse; }
	}

	public static class Time {
		/// <summary>
		/// Fixed at one sixtieth of a second here, unlike Unity, where it is the measured time of
		/// the last frame.
		/// </summary>
		public static float deltaTime = 1f / 60;
	}

	public static class Screen {
		/// <summary>
		/// Writable here with fixed defaults, whereas in Unity these are read-only and give the
		/// real screen size.
		/// </summary>
		public static int width = 480, height = 768;
	}

	public static class Random {
		static System.Random random = new System.Random();
		public static float Range(float min, float max) { return min + (float)random.NextDouble() * (max - min); }
		public static int Range(int min, int max) { return random.Next(min, max); }
	}

	public static class Mathf {
		public static float Abs(float f) { return Math.Abs(f); }
	}

	public static class Debug {
		public static void LogError(object message) { Console.Error.WriteLine(message); }
	}

	public static class Application {
		public static string level;
		public static bool quitting;
		public static void LoadLevel(string name) { level = name; }
		public static void Quit() {
			Console.WriteLine("quit");
			quitting = true;
		}
	}

	// kept in a small text file in the working directory, read on first use
	public static class PlayerPrefs {
		const string file = "PlayerPrefs.txt";
		static Dictionary<string, int> prefs;

		static Dictionary<string, int> Prefs() {
			if (prefs == null) prefs = File.Exists(file) ? File.ReadAllLines(file).Select(l => l.Split(' ')).ToDictionary(p => p[0], p => int.Parse(p[1])) : new Dictionary<string, int>();
			return prefs;
		}
		public static int GetInt(string key) { int v; return Prefs().TryGetValue(key, out v) ? v : 0; }
		public static void SetInt(string key, int value) {
			Prefs()[key] = value;
			File.WriteAllLines(file, prefs.Select(p => p.Key + " " + p.Value));
		}
	}
}
