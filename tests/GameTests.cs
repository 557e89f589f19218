using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using static Program;

// One class, so that xunit runs the tests one at a time: the engine's scene is static.
public class GameTests
{
	readonly StringWriter output = new StringWriter();
	readonly string save;

	public GameTests()
	{
		// This is a new, empty temporary directory each time, so a test without File.WriteAllText
		// starts with no save file, and HiScoreIsReadFromTheSaveFile expects a high score of 0.
		Application.persistentDataPath = Directory.CreateTempSubdirectory().FullName;
		save = Application.persistentDataPath + "/save.txt";
		Application.quitting = false;
		Console.SetOut(output);
		// The indexer overwrites entries, so registering again in each test does no harm.
		Levels.Register();
	}

	/// <summary>
	/// GameObject.Find gives null for a missing name, so this throws; tests that expect an object
	/// to be gone call GameObject.Find directly.
	/// </summary>
	static T Get<T>(string name) where T : Component => GameObject.Find(name).GetComponent<T>();

	static float Y(string name) => GameObject.Find(name).transform.position.y;

	/// <summary>
	/// Screen (400, 400) plus the camera at (-2.5, -3) gives world (1.5, 1), the Play box's centre;
	/// one more frame follows the tap.
	/// </summary>
	static void StartRound()
	{
		Engine.Load("scent1");
		Tap(400, 400);
		Wait(0.02f);
	}

	[Fact]
	public void MenuPlaysOrQuits()
	{
		Engine.Load("menu");
		// (300, 300) maps to world (0.5, 0), the PlanPlay box; (300, 150) maps to (0.5, -1.5), the
		// Plane box.
		Tap(300, 300);
		Assert.Equal("scent1", Application.loadedLevelName);
		Engine.Load("menu");
		Tap(300, 150);
		Assert.True(Application.quitting);
	}

	[Fact]
	public void TapOnPlayStartsTheRound()
	{
		StartRound();
		Assert.Null(GameObject.Find("Play"));
		Assert.Equal(1, Get<MikuControl>("Miku").ReadyStat);
		Assert.Equal(1, Get<PipeControl>("Pipe").ReadyStat);
		Wait(0.2f);
		Assert.True(Y("Miku") < 0);
	}

	[Fact]
	public void TapFlapsOnlyBelowTheLine()
	{
		StartRound();
		var body = Get<Rigidbody>("Miku");
		// -0.85 and -0.8 lie on either side of the height where the test expects taps to stop
		// flapping.
		body.transform.position = new Vector3(-1, -0.85f, 0);
		Tap(100, 100);
		Assert.True(body.velocity.y > 0);
		Assert.Contains("sound: flap", output.ToString());
		body.transform.position = new Vector3(-1, -0.8f, 0);
		body.velocity = new Vector3(0, 0, 0);
		Tap(100, 100);
		Assert.True(body.velocity.y < 0);
	}

	[Fact]
	public void PipesComeEveryThreeSecondsAndGoPastTheLeft()
	{
		Engine.Load("scent1");
		GameObject.Find("Miku").transform.position = new Vector3(-1, -0.8f, 0);
		Get<PipeControl>("Pipe").ReadyStat = 1;
		// 2.9 s is 145 frames with no clone yet; 0.2 s more gives the first one.
		Wait(2.9f);
		Assert.Null(GameObject.Find("Pipe_Clone"));
		Wait(0.2f);
		var pipe = GameObject.Find("Pipe_Clone").transform;
		Assert.InRange(pipe.position.x, 3.9f, 4);
		Assert.InRange(pipe.position.y, -0.27f, 2.89f);
		Wait(9);
		Assert.Contains(GameObject.FindGameObjectsWithTag("Pipe"), p => p.name == "Pipe_Clone" && p.transform.position.y % 1 != 0);
		Assert.InRange(pipe.position.x, -2.5f, -2.2f);
		Wait(0.4f);
		Assert.DoesNotContain(pipe.gameObject, Engine.objects);
	}

	[Fact]
	public void FloorMovesLeftAndJumpsBack()
	{
		Engine.Load("scent1");
		var floor = GameObject.Find("Floor").transform;
		Wait(1);
		Assert.InRange(floor.position.x, 3.19f, 3.21f);
		Wait(0.8f);
		Assert.InRange(floor.position.x, 15.4f, 15.5f);
	}

	[Fact]
	public void PassingUnderAPipeScoresOnce()
	{
		StartRound();
		var miku = Get<Rigidbody>("Miku");
		var pipe = GameObject.Find("Pipe").transform;
		miku.useGravity = false;
		miku.velocity = new Vector3(0, 0, 0);
		miku.transform.position = new Vector3(-1, -0.8f, 0);
		// Setting the pipe to Miku's x counts one score; moving it away to x 4 and back counts a
		// second.
		pipe.position = new Vector3(-1, 0, 0);
		Wait(0.2f);
		Assert.Equal("1", Get<GUIText>("Score").text);
		pipe.position = new Vector3(4, 0, 0);
		Wait(0.04f);
		pipe.position = new Vector3(-1, 0, 0);
		Wait(0.04f);
		Assert.Equal("2", Get<GUIText>("Score").text);
	}

	[Fact]
	public void CrashEndsTheRoundAndSavesAHigherScore()
	{
		// The saved 2 is below the round's score of 3, so the file should become "3"; the later
		// round's score of 1 must leave it alone.
		File.WriteAllText(save, "2");
		StartRound();
		Get<MM>("miku").ScoreP = 3;
		Wait(1);
		Assert.Null(GameObject.Find("Miku"));
		Assert.Contains("sound: crash", output.ToString());
		Assert.NotNull(GameObject.Find("Explode(Clone)"));
		Wait(1);
		Assert.Null(GameObject.Find("Explode(Clone)"));
		Assert.All(GameObject.FindGameObjectsWithTag("Pipe"), p => Assert.Equal(0, p.GetComponent<PipeControl>().ReadyStat));
		Assert.All(GameObject.FindGameObjectsWithTag("Floor"), f => Assert.Equal(0, f.GetComponent<FloorControl>().RStat));
		Assert.Equal(1, Get<GameOver2>("GameOver2").PanelActive);
		var panel = Get<GameOverPanel>("GameOver");
		Assert.Equal((1, 3, 2), (panel.PanelActive, panel.ScoreP, panel.HiScoreP));
		Assert.Equal("3", File.ReadAllText(save));
		StartRound();
		Get<MM>("miku").ScoreP = 1;
		Wait(1);
		Assert.Null(GameObject.Find("Miku"));
		Assert.Equal("3", File.ReadAllText(save));
	}

	[Fact]
	public void HiScoreIsReadFromTheSaveFile()
	{
		Engine.Load("scent1");
		Wait(0.02f);
		Assert.Equal("Hi Score : 0", Get<GUIText>("Score").text);
		File.WriteAllText(save, "7");
		Engine.Load("scent1");
		Wait(0.02f);
		Assert.Equal("Hi Score : 7", Get<GUIText>("Score").text);
	}

	[Fact]
	public void PanelsRiseToTheMiddleThenShowTheScores()
	{
		Engine.Load("scent1");
		var panel = Get<GameOverPanel>("GameOver");
		(panel.PanelActive, panel.ScoreP, panel.HiScoreP) = (1, 5, 4);
		Get<GameOver2>("GameOver2").PanelActive = 1;
		Wait(6.9f);
		Assert.Equal("", panel.Txt1.text);
		Wait(0.2f);
		Assert.InRange(Y("GameOver"), 0, 0.02f);
		Assert.InRange(Y("GameOver2"), 0, 0.04f);
		Assert.Equal(("Score : 5", "Hi Scr : 4"), (panel.Txt1.text, panel.Txt2.text));
	}

	[Fact]
	public void PanelButtonsReplayOrQuit()
	{
		File.WriteAllText(save, "4");
		Engine.Load("scent1");
		Get<GameOver2>("GameOver2").PanelActive = 1;
		Wait(3.6f);
		// (200, 150) maps to world (-0.5, -1.5), the RePlay box once GameOver2 has risen to y 0
		// (local x -1 plus the panel's 0.5).
		Tap(200, 150);
		Wait(0.02f);
		// The level is built again, so the panel is back at its starting y of -7.
		Assert.Equal(-7, Y("GameOver2"));
		Assert.Equal("Hi Score : 4", Get<GUIText>("Score").text);
		Get<GameOver2>("GameOver2").PanelActive = 1;
		Wait(3.6f);
		// (400, 150) maps to world (1.5, -1.5), the ExitB box.
		Tap(400, 150);
		Assert.True(Application.quitting);
	}

	[Fact]
	public void SoundSPlaysOnceWhenAsked()
	{
		Engine.Load("scent1");
		var sound = GameObject.Find("flap").AddComponent<SoundS>();
		sound.myClip = sound.GetComponent<AudioSource>();
		sound.PlayS = 1;
		// Five frames must still print "sound: flap" only once.
		Wait(0.1f);
		Assert.Single(output.ToString().Split('\n'), l => l == "sound: flap");
		Assert.Equal(0, sound.PlayS);
	}

	[Fact]
	public void TitleMikuTurnsBetweenTheLines()
	{
		Engine.Load("menu");
		var heights = Enumerable.Range(0, 100).Select(i => { Wait(0.02f); return Y("Miku"); }).ToList();
		Assert.InRange(heights.Max(), 2, 2.01f);
		Assert.InRange(heights.Min(), 1.79f, 1.8f);
	}

	[Fact]
	public void OfferwallShowsOnSomeMenuStarts()
	{
		for (int i = 0; i < 20; i++)
		{
			Engine.Load("menu");
			Wait(0.02f);
		}
		var shown = output.ToString().Split('\n').Count(l => l == "offerwall shown");
		// Twenty menu loads, each run for one frame; the count must be neither 0 nor 20.
		Assert.InRange(shown, 1, 19);
	}

	[Fact]
	public void TestTransformSpeedLogsTwoTimings()
	{
		Engine.Load("menu");
		Wait(0.02f);
		// Counts output lines that parse as numbers.
		Assert.Equal(2, output.ToString().Split('\n').Count(l => float.TryParse(l, out _)));
	}
}
