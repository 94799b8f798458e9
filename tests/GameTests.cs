/*
 * Drives the scene the way the game would, calling Engine.Frame directly and setting Engine.space
 * to press the key. Results are read through FindWithTag, the scripts' public statics and the
 * captured console, where sounds, animator triggers, level loads and quitting appear as lines.
 * Statics such as MovEgg.move_count are set directly to skip many landings. Two tests instead run
 * the built program, each in a new folder, feeding it commands and reading its output.
 */
using System;
using System.Diagnostics;
using System.IO;
using UnityEngine;
using Xunit;

// The scripts keep static state between rounds: one class, so the tests run one at a time.
public class GameTests {
	readonly StringWriter output = new StringWriter();

	// a new round, as the game itself starts one: the egg falls out of view, the round's statics are reset and "back" is built anew
	public GameTests() {
		// Console output is global, so each test's instance redirects it to its own writer.
		Console.SetOut(output);
		Engine.build = Program.Build;
		Engine.Load("back");
		Engine.Frame();
		MovEgg.collide = true;
		Find("Player").transform.position = new Vector3(0, -2, 0);
		Engine.Frame();
		Engine.Frame();
	}

	static GameObject Find(string tag) { return GameObject.FindWithTag(tag); }
	static float Y(string tag) { return Find(tag).transform.position.y; }
	static void Frames(int n) { for (; n > 0; n--) Engine.Frame(); }
	static bool Near(float a, float b) { return Math.Abs(a - b) < 1e-5; }
	static string Text() { return Find("score").GetComponent<GUIText>().text; }

	// the next basket starts 0.3 to the right of the egg and moves with it, so the first jump lands
	static void Land() {
		// Frame clears the key flag, so only the first of the 30 frames sees the press.
		Engine.space = true;
		Frames(30);
	}

	[Fact]
	public void CamFitsTheViewToTheAspectWithBars() {
		Screen.width = 800;
		Screen.height = 600;
		Engine.Load("back");
		Engine.Frame();
		Rect r = Find("Main Camera").GetComponent<Camera>().rect;
		// At 800x600 the 480:768 view keeps its shape: 600*480/768 = 375 pixels wide, 375/800 =
		// 0.46875, centred at (1 - 0.46875)/2 = 0.265625. At 480x960 it is 768/960 = 0.8 high and
		// starts at 0.1.
		Assert.Equal(new[] { 0.265625f, 0, 0.46875f, 1 }, new[] { r.x, r.y, r.width, r.height }, Near);
		Screen.width = 480;
		Screen.height = 960;
		Engine.Load("back");
		Engine.Frame();
		r = Find("Main Camera").GetComponent<Camera>().rect;
		Assert.Equal(new[] { 0, 0.1f, 1, 0.8f }, new[] { r.x, r.y, r.width, r.height }, Near);
		// Screen is static, so the defaults are put back for the other tests.
		Screen.width = 480;
		Screen.height = 768;
	}

	[Fact]
	public void BasketsBounceSpeedUpOnceEachFiveLandingsAndWrap() {
		Frames(100);
		Vector3 p = Find("basket2").transform.position;
		Assert.InRange(p.x, 1f, 1.5f);
		Assert.True(Find("basket2").GetComponent<MovBaskt>().BasketSpeed.x < 0);
		MovEgg.move_count = 5;
		Frames(2);
		for (int i = 1; i <= 5; i++) Assert.Equal(1.1f, Mathf.Abs(Find("basket" + i).GetComponent<MovBaskt>().BasketSpeed.x), 4);
		// Placed below the view, basket5 is expected to jump to y 9.6 on the next frame, with a
		// new x within ±1.51.
		Find("basket5").transform.position = new Vector3(0, -2.3f, 0);
		Engine.Frame();
		Assert.Equal(9.6f, Y("basket5"));
		Assert.InRange(Find("basket5").transform.position.x, -1.51f, 1.51f);
	}

	[Fact]
	public void SpaceJumpsAndTheEggLandsInTheNextBasketThenTheWorldSlidesDown() {
		GameObject brick1 = Find("brick1");
		// brick1 is shown but moved aside to x -1.2, and is expected to be hidden again after the
		// landing.
		brick1.transform.position = new Vector3(-1.2f, 1.3f, 0);
		brick1.GetComponent<SpriteRenderer>().enabled = true;
		brick1.collider2D.enabled = true;
		Land();
		Assert.Contains("animator jump\nsound jump", output.ToString());
		Assert.Equal(1, MovEgg.move_count);
		Assert.Equal(2, MovEgg.Egg_state);
		Assert.True(MovEgg.move_down);
		Assert.False(brick1.GetComponent<SpriteRenderer>().enabled);
		Assert.Equal(Y("basket2") + 0.2f, Y("Player"), 0.05f);
		Frames(200);
		Assert.False(MovEgg.move_down);
		Assert.InRange(Y("basket2"), -0.035f, 0);
	}

	[Fact]
	public void ScoreIsFiveALandingAndTenEachTenAndSaysWhenItBeatsTheHighScore() {
		// PlayerPrefs.txt sits in the shared working directory, so the high score is set before it
		// is relied on.
		PlayerPrefs.SetInt("highscore", 0);
		Land();
		Assert.Equal("High Score 5", Text());
		Assert.Contains("sound highscore", output.ToString());
		PlayerPrefs.SetInt("highscore", 100);
		// With the high score at 100 and the flag cleared, 10 landings are expected to show 10*5 +
		// 10 = 60 as a plain score.
		Score.high = false;
		MovEgg.move_count = 10;
		Engine.Frame();
		Assert.Equal("Score 60", Text());
	}

	[Fact]
	public void BackgroundTilesStackSlideWhileTheWorldMovesDownAndWrap() {
		float h = 5.12f;
		// Tiles are expected 5.12 apart, at 0, 5.12, 10.24 and 15.36; one pushed to -5.12 is
		// expected back on top at 15.36.
		for (int i = 0; i < 4; i++) Assert.Equal(i * h, Y("backg" + i), 3);
		Land();
		Frames(60);
		Assert.Equal(-0.1f, Y("backg0"), 1);
		Assert.Equal(h, Y("backg1") - Y("backg0"), 3);
		Find("backg0").transform.position = new Vector3(0, -h, 0);
		Engine.Frame();
		Assert.Equal(3 * h, Y("backg0"), 3);
	}

	[Fact]
	public void CameraKeepsItsOffsetToThePlayerOrLogsWithoutOne() {
		Land();
		Frames(30);
		Assert.Equal(Y("Player") - 0.2f, Y("Main Camera"), 1);
		StringWriter error = new StringWriter();
		Console.SetError(error);
		// With the scene emptied, the lone TrackEgg finds no Player and is expected to write the
		// asserted message to the error stream.
		Engine.objects.Clear();
		new GameObject("Main Camera", 0, 0).AddComponent<TrackEgg>();
		Engine.Frame();
		Assert.Contains("Mo such game object", error.ToString());
	}

	[Fact]
	public void FiveLandingsShowABrickAboveItsBasketThatSlidesAndBounces() {
		MovEgg.move_count = 5;
		Engine.Frame();
		GameObject shown = null;
		for (int i = 1; i <= 5; i++) {
			GameObject b = Find("brick" + i);
			Assert.Equal(b.GetComponent<SpriteRenderer>().enabled, b.collider2D.enabled);
			Assert.Equal(Y("basket" + i) + 1.3f, b.transform.position.y, 0.001f);
			if (b.collider2D.enabled) { Assert.Null(shown); shown = b; }
		}
		Assert.NotNull(shown);
		// The expected 1.5 - 0.5/60 ≈ 1.4917 is 1.5 less one fixed 1/60 s frame at 0.5 per second.
		shown.transform.position = new Vector3(1.6f, 0, 0);
		Frames(2);
		Assert.Equal(1.5f - 0.5f / 60, shown.transform.position.x, 0.001f);
	}

	[Fact]
	public void AShownBrickMakesTheEggFallThenTheRoundStartsAgain() {
		PlayerPrefs.SetInt("highscore", 0);
		// Two landings make 10 points, which the hit is expected to save as the high score before
		// the reload.
		MovEgg.move_count = 2;
		GameObject brick1 = Find("brick1"), egg = Find("Player");
		brick1.GetComponent<SpriteRenderer>().enabled = true;
		brick1.collider2D.enabled = true;
		Engine.space = true;
		Frames(20);
		Assert.Contains("sound hit", output.ToString());
		Assert.Equal(2, MovEgg.move_count);
		Assert.Equal(10, PlayerPrefs.GetInt("highscore"));
		output.GetStringBuilder().Clear();
		Engine.space = true;
		Engine.Frame();
		Assert.DoesNotContain("animator jump", output.ToString());
		Frames(40);
		Assert.Contains("level back", output.ToString());
		Assert.NotSame(egg, Find("Player"));
		Engine.Frame();
		Assert.Equal("Score 0", Text());
		Assert.True(MovEgg.click);
	}

	// the start program itself, run in a folder of its own
	static string Run(string dir, string input, params string[] args) {
		ProcessStartInfo start = new ProcessStartInfo("dotnet") { WorkingDirectory = dir, RedirectStandardInput = true, RedirectStandardOutput = true };
		start.ArgumentList.Add(typeof(Program).Assembly.Location);
		foreach (string a in args) start.ArgumentList.Add(a);
		Process p = Process.Start(start);
		p.StandardInput.Write(input);
		// Closing input ends the program's read loop. Output is read to its end before waiting, so
		// a full pipe can't stall the child.
		p.StandardInput.Close();
		string o = p.StandardOutput.ReadToEnd();
		p.WaitForExit();
		return o;
	}

	[Fact]
	public void TheHighScoreIsKeptAcrossALevelReloadAndARestart() {
		string dir = Directory.CreateTempSubdirectory().FullName;
		// Frames count on across the reload: 1 + 40 + 1 + 150 + 1 + 40 = 233. The second run
		// shares the folder, so it reads the PlayerPrefs.txt the first run wrote.
		string first = Run(dir, "space\nwait 40\nspace\nwait 150\nspace\nwait 40\n");
		Assert.Contains("level back", first);
		Assert.EndsWith("frame 233: Score 5\n", first);
		Assert.EndsWith("frame 41: Score 5\n", Run(dir, "space\nwait 40\n"));
	}

	[Fact]
	public void AClickOnTheQuitObjectEndsTheProgram() {
		// Click (0, 2) is 4.6 from the quit box's centre in y, outside its 0.15, so only the
		// second click quits. The loop then stops before "wait 1" is read.
		string o = Run(Directory.CreateTempSubdirectory().FullName, "click 0 2\nclick 0 -2.6\nwait 1\n");
		Assert.Contains("frame 1: Score 0\nanimator jump\nsound jump\nquit\nframe 2", o);
		Assert.DoesNotContain("frame 3", o);
	}

	[Fact]
	public void TheJiyoButtonIsDrawnEachFrame() {
		// OnGUI ran in the constructor's last frame, and drawn holds only that frame's labels.
		Assert.Equal(new[] { "jiyo" }, GUILayout.drawn);
	}
}
