// The start program: builds scene "back" in code (blank placeholders: a sprite is a size, a clip a name)
// and runs it frame by frame on the stand-in engine, from commands on standard input.
using System;
using System.Globalization;
using UnityEngine;

public static class Program {
	/// <summary>
	/// Every object made here joins Engine.objects through the GameObject constructor. w and h
	/// become both the sprite's size and the collider's box, so an object with both is hit exactly
	/// where it is drawn.
	/// </summary>
	static GameObject Make(string tag, float x, float y, float w, float h, bool sprite, bool collider) {
		GameObject o = new GameObject(tag, x, y);
		if (sprite) o.AddComponent<SpriteRenderer>().bounds.size = new Vector3(w, h, 0);
		if (collider) o.AddComponent<Collider2D>().size = new Vector3(w, h, 0);
		return o;
	}

	static AudioClip[] Clips(params string[] names) {
		return Array.ConvertAll(names, n => new AudioClip { name = n });
	}

	/// <summary>
	/// The level name is not used. Engine.Load clears the scene and calls this at start and on
	/// every reload, so each load gives the same fresh objects.
	/// </summary>
	public static void Build(string level) {
		GameObject camera = Make("Main Camera", 0, 0, 0, 0, false, false);
		camera.AddComponent<Camera>();
		camera.AddComponent<Cam>();
		camera.AddComponent<TrackEgg>();
		camera.AddComponent<GUI>();
		float[] xs = { 0, 0.3f, -0.6f, 0.9f, -1.2f };
		// Basket i sits 2.36*i up and brick i sits 1.3 above it: basket2 is at (0.3, 2.36) and
		// brick2 at (0.3, 3.66).
		for (int i = 0; i < 5; i++) Make("basket" + (i + 1), xs[i], 2.36f * i, 0.8f, 0.5f, true, false).AddComponent<MovBaskt>();
		for (int i = 0; i < 5; i++) Make("brick" + (i + 1), xs[i], 2.36f * i + 1.3f, 0.6f, 0.2f, true, true).AddComponent<MoveBrick>();
		for (int i = 0; i < 4; i++) Make("backg" + i, 0, 0, 3.2f, 5.12f, true, false);
		Make("background", 0, 0, 0, 0, false, false).AddComponent<MoveBackground>();
		Make("collider", 0, 4, 4, 0.2f, false, true);
		GameObject egg = Make("Player", 0, 0.2f, 0.3f, 0.4f, true, true);
		egg.AddComponent<Animator>();
		egg.AddComponent<AudioSource>();
		egg.AddComponent<MovEgg>().audioClip = Clips("jump", "hit");
		GameObject score = Make("score", 0, 0, 0, 0, false, false);
		score.AddComponent<GUIText>();
		score.AddComponent<AudioSource>();
		score.AddComponent<Score>().audiocli = Clips("highscore");
		// A click hits this box only within 0.3 across and 0.15 up or down of (0, -2.6), since the
		// click point counts as zero-sized.
		Make("quit", 0, -2.6f, 0.6f, 0.3f, true, true).AddComponent<quit>();
	}

	/// <summary>
	/// Up to three decimals in invariant culture, so output is the same in any locale: 2.36 prints
	/// "2.36" and 0.2666 prints "0.267".
	/// </summary>
	static string F(float f) {
		return f.ToString("0.###", CultureInfo.InvariantCulture);
	}

	public static void Main(string[] args) {
		if (args.Length > 1) {
			// Both width and height must be given; a single argument is ignored.
			Screen.width = int.Parse(args[0]);
			Screen.height = int.Parse(args[1]);
		}
		Engine.build = Build;
		Engine.Load("back");
		string line;
		// Quitting is checked before each read, so lines after the command that quit are never
		// run.
		while (!Application.quitting && (line = Console.ReadLine()) != null) {
			string[] p = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			string command = p.Length > 0 ? p[0] : "";
			if (command == "show") {
				foreach (GameObject o in Engine.objects) {
					SpriteRenderer s = o.GetComponent<SpriteRenderer>();
					Console.WriteLine(o.tag + " " + F(o.transform.position.x) + " " + F(o.transform.position.y) + (s != null && !s.enabled ? " hidden" : ""));
				}
				Rect r = GameObject.FindWithTag("Main Camera").GetComponent<Camera>().rect;
				Console.WriteLine("camera rect " + F(r.x) + " " + F(r.y) + " " + F(r.width) + " " + F(r.height));
				foreach (string label in GUILayout.drawn) Console.WriteLine("button " + label);
				continue;
			}
			if (command == "wait" && p.Length == 2) {
				for (int n = int.Parse(p[1]); n > 0; n--) Engine.Frame();
			}
			else if (command == "space" && p.Length == 1) {
				Engine.space = true;
				Engine.Frame();
			}
			else if (command == "click" && p.Length == 3) {
				Engine.mouse = true;
				Engine.point = new Vector3(float.Parse(p[1], CultureInfo.InvariantCulture), float.Parse(p[2], CultureInfo.InvariantCulture), 0);
				Engine.Frame();
			}
			else {
				Console.WriteLine("commands: wait N | space | click X Y | show");
				continue;
			}
			// The frame number counts every frame since start, including those after reloads,
			// because Load never resets it.
			Console.WriteLine("frame " + Engine.frame + ": " + GameObject.FindWithTag("score").GetComponent<GUIText>().text);
		}
	}
}
