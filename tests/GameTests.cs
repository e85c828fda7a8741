/*
 * xUnit builds a fresh GameTests for each test, so the constructor starts every test at the menu
 * with Console output captured and the in-memory settings emptied. Every helper steps the engine
 * with Frame. Click spends one frame to learn where a control is drawn and a second to click it.
 * Enter adds a frame so that the new level's behaviours get Start. Place moves an object and then
 * runs a frame so that Step can raise OnTriggerEnter.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

//	The stand-in engine's state is global, as the engine's is.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

//	One test a job, on the start program's scenes: each starts from a fresh engine and empty
//	PlayerPrefs, feeds input as a player would and runs frames.
public class GameTests {

	/// <summary>
	/// Collects everything printed, such as the Lumos stub's event lines that the win test looks
	/// for.
	/// </summary>
	private readonly StringWriter output = new StringWriter();
	private static readonly Vector3 goal = new Vector3(10f, 0f, 0f);		// Level 1's goal; the mouse starts at the origin.

	public GameTests()
	{
		Console.SetOut(output);
		// Only the in-memory values are cleared; the static constructor has already read the file
		// and does not run again.
		PlayerPrefs.values.Clear();
		Engine.Start(Scenes.all);
	}

	static void Wait(float seconds)
	{
		// This is the same count as Program's wait command: 0.5 s is 25 frames, 0.1 s is 5.
		for (int i = (int)Math.Round(seconds / 0.02f); i > 0; i--)
			Engine.Frame();
	}

	//	Clicks the middle of the control drawn as what.
	static void Click(string what)
	{
		Engine.Frame();
		// Draws are cleared before each OnGUI, so this is where the first frame drew the control;
		// a name that was never drawn gives a zero rect and a click at (0, 0).
		Rect rect = Engine.draws.Find(d => d.what == what).rect;
		Engine.click = new Vector2(rect.x + rect.width / 2, rect.y + rect.height / 2);
		Engine.Frame();
	}

	static void Enter(int level)
	{
		Click("grid Level " + level);
		Engine.Frame();
	}

	static T Find<T>(string name) where T : Component
	{
		return GameObject.Find(name).GetComponent<T>();
	}

	static void Place(string name, Vector3 position)
	{
		GameObject.Find(name).transform.position = position;
		Engine.Frame();
	}

	static bool Drawn(string what)
	{
		return Engine.draws.Exists(d => d.what == what);
	}

	[Fact]
	public void AGridCellLoadsItsLevelWithTheScoreReset()
	{
		Find<Score>("Score").Goals = 2;
		Click("grid Level 2");
		Assert.Equal(2, Application.loadedLevel);
		Assert.Equal(0, Find<Score>("Score").Goals);
	}

	[Fact]
	public void TheToggleSavesXboxControlsForTheNextLevel()
	{
		Click("toggle Keyboard");
		Assert.Equal(1, PlayerPrefs.GetInt("useXboxControls"));
		Enter(1);
		Engine.axes["p1horizontal"] = 1f;
		Wait(0.5f);
		// With the toggle on, the keyboard axis leaves the mouse exactly where it started.
		Assert.Equal(0f, GameObject.Find("playerMouse").transform.position.x);
		Engine.axes["p1xboxhorizontal"] = 1f;
		Wait(0.5f);
		Assert.True(GameObject.Find("playerMouse").transform.position.x > 1f);
	}

	[Theory]
	[InlineData(12f, 12f)]
	[InlineData(0f, 99999f)]
	public void TheMenusTimeLimitReachesTheLevelsTimer(float limit, float timeLeft)
	{
		Find<Settings>("Settings").timeOutInLevel = limit;
		Enter(1);
		// Precision 1 compares both values rounded to one decimal, so a timer already down to
		// 11.98 still matches 12.
		Assert.Equal(timeLeft, Find<Timer>("GameController").timeLeft, 1);
	}

	[Fact]
	public void AHeldAxisMovesItsPlayerTurnsItsModelAndPlaysRun()
	{
		Wait(100f);															// Turning is as smooth after a while of play.
		Click("grid Level 1");
		Find<Controls>("playerCat").model = null;							// Left unset: the child with a mesh is taken.
		Engine.Frame();
		Assert.Equal("playerCat model", Find<Controls>("playerCat").model.name);
		Engine.axes["p2vertical"] = 1f;
		Wait(0.5f);
		Assert.True(GameObject.Find("playerCat").transform.position.z > -9f);
		Assert.Equal("run", Find<Animation>("playerCat model").playing);
		Engine.axes["p2horizontal"] = 1f;
		Engine.Frame();
		Vector3 velocity = Find<Rigidbody>("playerCat").velocity.normalized;
		// After one frame the model's facing lies strictly between straight ahead and the new
		// direction of travel, so it turns gradually rather than snapping.
		Assert.InRange(GameObject.Find("playerCat model").transform.forward.x, 0.01f, velocity.x - 0.01f);
		Engine.axes["p2horizontal"] = 0f;
		Engine.axes["p2vertical"] = 0f;
		Wait(2f);
		Assert.Equal("idle", Find<Animation>("playerCat model").playing);
	}

	[Fact]
	public void P2AttackDoublesTheCatsSpeedForTheBurstThenCoolsDown()
	{
		Enter(1);
		Wait(6f);															// The HUD bar left from the level's start runs out.
		Controls cat = Find<Controls>("playerCat");
		Engine.buttons.Add("p2Attack");
		Wait(0.1f);
		Assert.Equal(80f, cat.speed);
		Wait(0.5f);
		Assert.Equal(40f, cat.speed);
		float bar = Engine.draws.Find(d => d.what == "speed").rect.width;
		Assert.InRange(bar, 150f, 200f);
		// A second press this soon leaves the speed at 40 and the bar narrower than before.
		Engine.buttons.Add("p2Attack");
		Wait(0.1f);
		Assert.Equal(40f, cat.speed);
		Assert.True(Engine.draws.Find(d => d.what == "speed").rect.width < bar);
	}

	[Fact]
	public void TheCatCatchingTheMouseScoresMinusOneAndReloads()
	{
		Enter(1);
		// The cat is 0.5 from the mouse, under the 1 that the two radii add up to, so the catch
		// happens in this frame's Step.
		Place("playerCat", new Vector3(0f, 0f, -0.5f));
		Assert.Null(GameObject.Find("playerMouse"));
		Assert.Single(Engine.objects.FindAll(o => o.name == "deathParticleInstance"));
		Assert.Equal(-1, Find<Score>("Score").Goals);
		Assert.True(Drawn("maousScore 1"));
		// The mouse comes back between 1.9 and 2.1 s after the catch.
		Wait(1.9f);
		Assert.Null(GameObject.Find("playerMouse"));
		Wait(0.2f);
		Assert.NotNull(GameObject.Find("playerMouse"));
	}

	[Fact]
	public void TheMouseAtTheGoalScoresOnceASecondWhileTimeIsLeft()
	{
		Enter(1);
		Score score = Find<Score>("Score");
		Place("playerMouse", goal);
		Assert.Equal(1, score.Goals);
		Assert.True(Drawn("katScore 1"));
		// Leaving the goal clears the pair from the engine's touching set, so the return raises
		// OnTriggerEnter again; the score staying at 1 shows that the game holds it back.
		Place("playerMouse", Vector3.zero);
		Place("playerMouse", goal);
		Assert.Equal(1, score.Goals);
		Wait(2.1f);															// The level reloads.
		Find<Timer>("GameController").timeLeft = 0f;
		Place("playerMouse", goal);
		Assert.Equal(1, score.Goals);
	}

	[Theory]
	[InlineData("playerMouse", 2, "mouse wins")]
	[InlineData("playerCat", -2, "cat wins")]
	public void AWinSendsTheEventsPlaysTheOutroAndLoadsTheMenu(string scorer, int goals, string title)
	{
		Enter(1);
		Score score = Find<Score>("Score");
		score.Goals = goals;
		Place(scorer, scorer == "playerMouse" ? goal : Vector3.zero);
		Assert.Contains("Lumos event: Mouse scores", output.ToString());
		Assert.Contains("Lumos event: Cat scores", output.ToString());
		Assert.Equal("outro", score.audio.clip.name);
		Assert.True(Drawn(title));
		// The menu loads between 5.9 and 6.1 s after the win; the outro clip built in Scenes is 6
		// s long.
		Wait(5.9f);
		Assert.Equal(1, Application.loadedLevel);
		Wait(0.2f);
		Assert.Equal(0, Application.loadedLevel);
		Assert.Equal(0, score.Goals);
	}

	[Fact]
	public void TheTimerRunningOutLoadsTheMenuTwoSecondsLater()
	{
		Find<Settings>("Settings").timeOutInLevel = 1f;
		Enter(1);
		Wait(2.9f);
		Assert.Equal(1, Application.loadedLevel);
		Wait(0.2f);
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void TheTutorialOpensAndPausesItsMenuButtonLoadsTheMenu()
	{
		Click("button  ");
		Engine.Frame();
		Assert.True(Drawn("tutorial"));
		Click("button MENU");
		Assert.Equal(0, Application.loadedLevel);
		Enter(1);
		// Only one Score and one TutorialMenu remain after the reloads, though each scene built
		// its own.
		Assert.Single(UnityEngine.Object.FindObjectsOfType(typeof(Score)));
		Assert.Single(UnityEngine.Object.FindObjectsOfType(typeof(TutorialMenu)));
		Engine.keys.Add("escape");
		Wait(0.1f);
		Timer timer = Find<Timer>("GameController");
		float timeLeft = timer.timeLeft;
		Wait(1f);
		Assert.Equal(timeLeft, timer.timeLeft);
		Click("button MENU");
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void TheMusicPlaysTheIntroThenTheLoop()
	{
		AudioSource music = Find<AudioSource>("Score");
		// The intro clip is 8 s long, and the switch is checked between 7.9 and 8.1 s.
		Wait(7.9f);
		Assert.Equal("intro", music.clip.name);
		Wait(0.2f);
		Assert.Equal("loop", music.clip.name);
		Assert.True(music.loop);
	}

	[Fact]
	public void TheSpriteSheetStepsThroughItsTilesAndWraps()
	{
		Enter(1);
		Material sheet = Find<Renderer>("Sprite").sharedMaterial;
		List<string> shown = new List<string> { sheet.textures["_MainTex offset"].ToString() };
		for (int i = 0; i < 25; i++) {
			Engine.Frame();
			if (shown[shown.Count - 1] != sheet.textures["_MainTex offset"].ToString())
				shown.Add(sheet.textures["_MainTex offset"].ToString());
		}
		// A scale of 0.5 by 0.5 makes four tiles; the offset walks through them and wraps within
		// the 25 frames.
		Assert.Equal(new[] { "(0.50, 0.00)", "(0.00, 0.50)", "(0.50, 0.50)", "(0.00, 0.00)", "(0.50, 0.00)" }, shown);
		Assert.Equal("(0.50, 0.50)", sheet.textures["_MainTex scale"].ToString());
	}

	[Fact]
	public void TheTouchpadsCoverTheLeftAndRight40PercentOfTheScreen()
	{
		Enter(1);
		// 384 is 40 percent of the 960-pixel screen width, and 576 = 960 - 384 puts the right pad
		// against the right edge.
		Assert.Equal("(x 0, y 0, width 384, height 600)", Find<GUITexture>("Touchpad left").pixelInset.ToString());
		Assert.Equal("(x 576, y 0, width 384, height 600)", Find<GUITexture>("Touchpad right").pixelInset.ToString());
	}
}
