// Stand-in for the Unity engine (Unity is not to be had here): the frame loop and the static services the scripts call.
using System;
using System.Collections.Generic;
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

		public static void Load(string level) {
			objects.Clear();
			build(level);
		}

		// the message methods are private, so they are found by reflection
		static void Send(MonoBehaviour b, string message, params object[] args) {
			MethodInfo m = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null) m.Invoke(b, args);
		}

		public static void Frame() {
			frame++;
			List<MonoBehaviour> all = objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
			foreach (MonoBehaviour b in all) if (!b.started) { b.started = true; Send(b, "Start"); }
			foreach (MonoBehaviour b in all) Send(b, "Update");
			GUILayout.drawn.Clear();
			foreach (MonoBehaviour b in all) Send(b, "OnGUI");
			space = mouse = false;
		}
	}

	public static class Input {
		public static bool GetKeyDown(KeyCode key) { return key == KeyCode.Space && Engine.space; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && Engine.mouse; }
	}

	public static class Time {
		public static float deltaTime = 1f / 60;
	}

	public static class Screen {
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
		public static void Quit() { quitting = true; }
	}

	public static class PlayerPrefs {
		static Dictionary<string, int> prefs = new Dictionary<string, int>();
		public static int GetInt(string key) { int v; return prefs.TryGetValue(key, out v) ? v : 0; }
		public static void SetInt(string key, int value) { prefs[key] = value; }
	}
}
