// Stand-in for the Unity engine (Unity is not to be had here): components with no rendering,
// a sprite is just a size, a sound is a name printed when it plays.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public class Renderer : Component {
		public Bounds bounds;
		public bool enabled = true;
	}

	public class SpriteRenderer : Renderer {
	}

	public class Collider2D : Component {
		public Vector3 size;
		public bool enabled = true;
	}

	public class Camera : Component {
		public Rect rect = new Rect { width = 1, height = 1 };
	}

	public class Animator : Component {
		public void SetTrigger(string name) { Console.WriteLine("animator " + name); }
	}

	public class AudioClip {
		public string name;
	}

	public class AudioSource : Component {
		public AudioClip clip;
		public void Play() { Console.WriteLine("sound " + clip.name); }
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { Console.WriteLine("sound " + clip.name); }
	}

	public class GUIText : Component {
		public string text;
	}

	public static class GUILayout {
		public static List<string> drawn = new List<string>();
		/// <summary>
		/// Never reports a click; Unity returns true on the click frame.
		/// </summary>
		public static bool Button(string text) { drawn.Add(text); return false; }
	}
}
