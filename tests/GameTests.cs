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
		Console.SetOut(output);
		Engine.build = Program.Build;
		Engine.Load("back");
		Engine.Frame();
		MovEgg.collide = true;
		Find("Player").transform.position = new Vector3(0, -2, 0);
		Engine.Frame();
		Engine.Load("back");
		Engine.Frame();
	}

	static GameObject Find(string tag) { return GameObject.FindWithTag(tag); }
	static float Y(string tag) { return Find(tag).transform.position.y; }
	static void Frames(int n) { for (; n > 0; n--) Engine.Frame(); }
	static bool Near(float a, float b) { return Math.Abs(a - b) < 1e-5; }
	static string Text() { return Find("score").GetComponent<GUIText>().text; }

	// the next basket starts 0.3 to the right of the egg and moves with it, so the first jump lands
	static void Land() {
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
		Assert.Equal(new[] { 0.265625f, 0, 0.46875f, 1 }, new[] { r.x, r.y, r.width, r.height }, Near);
		Screen.width = 480;
		Screen.height = 960;
		Engine.Load("back");
		Engine.Frame();
		r = Find("Main Camera").GetComponent<Camera>().rect;
		Assert.Equal(new[] { 0, 0.1f, 1, 0.8f }, new[] { r.x, r.y, r.width, r.height }, Near);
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
		Find("basket5").transform.position = new Vector3(0, -2.3f, 0);
		Engine.Frame();
		Assert.Equal(9.6f, Y("basket5"));
		Assert.InRange(Find("basket5").transform.position.x, -1.51f, 1.51f);
	}

	[Fact]
	public void SpaceJumpsAndTheEggLandsInTheNextBasketThenTheWorldSlidesDown() {
		GameObject brick1 = Find("brick1");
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
		PlayerPrefs.SetInt("highscore", 0);
		Land();
		Assert.Equal("High Score 5", Text());
		Assert.Contains("sound highscore", output.ToString());
		PlayerPrefs.SetInt("highscore", 100);
		Score.high = false;
		MovEgg.move_count = 10;
		Engine.Frame();
		Assert.Equal("Score 60", Text());
	}

	[Fact]
	public void BackgroundTilesStackSlideWhileTheWorldMovesDownAndWrap() {
		float h = 5.12f;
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
		Engine.objects.Clear();
		new GameObject("Main Camera", 0, 0).AddComponent<TrackEgg>();
		Engine.Frame();
		Assert.Contains("Mo such game object", error.ToString());
	}

	[Fact]
	public void TheJiyoButtonIsDrawnEachFrame() {
		Assert.Equal(new[] { "jiyo" }, GUILayout.drawn);
	}
}
