/*
 * Drives the game through Example.Step with the steps a player would take, then checks scene
 * objects, PlayerPrefs and script statics. The constructor zeroes three PlayerPrefs keys and
 * Level_manager.Desertcount before booting at the menu. Each button or touch step runs one 1/8 s
 * frame of its own after its call, and waits run whole frames, so the timings below count those
 * extra frames.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The engine stand-in has shared statics: every test starts afresh at the menu, one at a time.
public class GameTests
{
	public GameTests()
	{
		Array.ForEach(new[] { "My_Env", "Unlocked", "Points" }, key => PlayerPrefs.SetInt(key, 0));
		Level_manager.Desertcount = 0;
		Example.Start();
	}

	private static void Run(params string[] steps)
	{
		foreach (var step in steps)
		{
			Example.Step(step);
		}
	}

	// From the menu into the game, half a second before its first point.
	private static void Play(string environment = "City") => Run(environment, "Select", "wait 13.5");

	/// <summary>
	/// Finds the newest object of that name, so for prefabs it checks the latest copy; a name with
	/// no object throws NullReferenceException.
	/// </summary>
	private static bool Shown(string name) => Example.Find(name).activeSelf;

	/// <summary>
	/// Prefab originals are taken out of Engine.Objects when built, so this counts only their live
	/// copies.
	/// </summary>
	private static int Count(string name) => Engine.Objects.Count(o => o.name == name);

	private static T Script<T>(string name) => Example.Find(name).GetComponent<T>();

	[Fact]
	public void MenuMirrorsThePointsAndOpensItsScreens()
	{
		Main_Menu.Score = 42;
		Run("Play");
		Assert.Equal("42", Script<Text>("My_Score").text);
		Assert.Equal("42", Script<Text>("Env_Score").text);
		Assert.True(Shown("Env_Selection"));
		Run("backEnv", "VolumeOff");
		Assert.False(Shown("Env_Selection"));
		Assert.Equal(0f, AudioListener.volume);
		Assert.True(Shown("SoundOn"));
		Run("VolumeOn", "Exit");
		Assert.Equal(1f, AudioListener.volume);
		Assert.True(Shown("SoundOff"));
		Assert.True(Shown("Exit_Screen"));
		Run("ExitNo");
		Assert.False(Shown("Exit_Screen"));
		Run("Exityess");
		Assert.True(Engine.Quit);
	}

	// The app starts again: its statics start afresh and its PlayerPrefs stay.
	private static void Relaunch()
	{
		Main_Menu.Score = 0;
		Example.Start();
	}

	[Theory]
	[InlineData("UnlockDesert UnlockForest", 0, new string[0])]
	[InlineData("UnlockForest", 1000, new[] { "desert_lock" })]
	public void BoughtEnvironmentsTakeThePointsAndStayOpen(string buttons, int left, string[] locked)
	{
		// From 4000 points, buying both leaves 0 and buying the forest alone leaves 1000, so the
		// data expect the forest to cost 3000 and the desert 1000; the check after Relaunch shows
		// the purchase outlives a restart.
		Main_Menu.Score = 4000;
		Run(buttons.Split(' '));
		Relaunch();
		Assert.Equal(left, Main_Menu.Score);
		Assert.Equal(locked, new[] { "city_lock", "desert_lock", "forest_lock" }.Where(Shown));
	}

	[Fact]
	public void TooFewPointsShowThePopupAndTakeNothing()
	{
		Main_Menu.Score = 999;
		Run("UnlockDesert", "UnlockForest");
		Assert.True(Shown("lockdesert"));
		Assert.True(Shown("lockeforest"));
		Assert.True(Shown("desert_lock"));
		Assert.Equal(999, Main_Menu.Score);
		Assert.Equal(0, PlayerPrefs.GetInt("Unlocked"));
		Run("NotENoughOk");
		Assert.False(Shown("lockdesert"));
		Assert.False(Shown("lockeforest"));
	}

	[Fact]
	public void SelectSavesTheChoiceAndLoadsTheIntroAfterFourSeconds()
	{
		Run("Desert");
		Assert.Equal(new[] { false, true, false }, new[] { "city_fade", "desert_fade", "forest_fade" }.Select(Shown));
		// Select's own frame plus the 28 frames of wait 3.5 make 3.625 s, so a 4 s delay comes due
		// inside the next wait, and the load happens at the end of that frame.
		Run("Select", "wait 3.5");
		Assert.Equal(1, PlayerPrefs.GetInt("My_Env"));
		Assert.True(Shown("desert_Loading"));
		Assert.Equal(0, Engine.Scene);
		Run("wait 0.5");
		Assert.Equal(1, Engine.Scene);
	}

	[Fact]
	public void IntroShowsTheChoiceThenSoundCamerasAndTheGame()
	{
		Run("Forest", "Select", "wait 4");
		Assert.True(Shown("forest"));
		Assert.Equal("forest", RenderSettings.skybox.name);
		Assert.False(Script<AudioSource>("Sound").enabled);
		Run("wait 2");
		Assert.True(Script<AudioSource>("Sound").enabled);
		Assert.False(Shown("Fcam"));
		Run("wait 1");
		Assert.True(Shown("Fcam"));
		Assert.False(Shown("Firstcam"));
		Run("wait 6");
		Assert.Equal(2, Engine.Scene);
	}

	[Fact]
	public void OnlyTheAmbulanceStopsTheIntroTrafficAndOpensTheDoors()
	{
		Run("Select", "wait 4", "touch Intro_Trigger intro_car");
		Assert.True(Script<translaatecar>("intro_car").enabled);
		Assert.False(Script<Animator>("door").enabled);
		Run("touch Intro_Trigger ambulance");
		Assert.False(Script<translaatecar>("intro_car").enabled);
		Assert.True(Script<Animator>("door").enabled);
	}

	[Theory]
	[InlineData("City", "city", "car")]
	[InlineData("Desert", "desert", "camel")]
	[InlineData("Forest", "forest", "slowcamel")]
	public void GameShowsTheEnvironmentSpawnsItsTrafficAndScores(string button, string environment, string traffic)
	{
		Play(button);
		// Play stops half a second before the first point, so 3 more seconds cover points at 0.5,
		// 1.5 and 2.5 s, which gives a score of 3.
		Run("wait 3");
		Assert.True(Shown(environment));
		Assert.True(Shown(environment + "_fence"));
		Assert.Equal(environment, RenderSettings.skybox.name);
		Assert.Equal(3, Count(traffic));
		Assert.Equal(environment == "city" ? 1 : 0, Count("train"));
		Assert.Equal("3", Script<Text>("Game_Score").text);
	}

	[Fact]
	public void StretcherMovesWhileAButtonIsHeld()
	{
		Play();
		// The expectation counts nine held frames, the Left_Down step's own and eight of the wait:
		// 9 × 1/8 s × Move_speed 5 gives 5.625, and the same right move brings the Player back to
		// 0.
		Run("Left_Down", "wait 1", "Left_up", "wait 1");
		Assert.Equal(-5.625f, Example.Find("Player").transform.position.x, 3);
		Run("Right_Down", "wait 1", "Right_up", "wait 1");
		Assert.Equal(0f, Example.Find("Player").transform.position.x, 3);
	}

	[Theory]
	[InlineData("car", true)]
	[InlineData("train", true)]
	[InlineData("city_fence", true)]
	[InlineData("road", false)]
	public void OnlyTrafficTrainsAndFencesEndARun(string other, bool over)
	{
		Play();
		// The road is Untagged, while the car prefab is tagged Traffic, the train Train and the
		// fences Fence.
		Run("wait 2", "touch Player " + other);
		Assert.Equal(over, Shown("over"));
		Assert.Equal(over ? 0f : 1f, Time.timeScale);
	}

	[Fact]
	public void PauseHaltsScoringAndSpawningUntilResume()
	{
		Play();
		// Engine.Frame scales both deltaTime and its invoke clock by Time.timeScale, so at a scale
		// of 0 no point or spawn comes due. Points at 0.5 and 1.5 s come before the pause, and
		// Resume's frame plus one second passes 2.5 s for the third.
		Run("wait 2", "Pause", "wait 3");
		var level = Script<Level_manager>("Level_manager");
		Assert.True(Shown("pausecreen"));
		Assert.Equal(2, level.Scoring);
		Assert.Equal(2, Count("car"));
		Run("Resume", "wait 1");
		Assert.False(Shown("pausecreen"));
		Assert.Equal(3, level.Scoring);
		// In the game, VolumeOn is expected to mute and show SoundOff, the reverse of the menu's
		// buttons.
		Run("VolumeOn");
		Assert.Equal(0f, AudioListener.volume);
		Assert.True(Shown("SoundOff"));
		Run("VolumeOff");
		Assert.Equal(1f, AudioListener.volume);
		Assert.True(Shown("SoundOn"));
	}

	[Theory]
	[InlineData("Restart", 1)]
	[InlineData("Home", 0)]
	public void RestartAndHomeAddTheRunsPointsToTheMenusAndUnfreeze(string button, int scene)
	{
		Main_Menu.Score = 100;
		Play();
		// The three points of the run are added to the 100. Relaunch zeroes Main_Menu.Score, so
		// the second 103 is the total the menu restores on boot.
		Run("wait 3", "Pause", button);
		Assert.Equal(103, Main_Menu.Score);
		Assert.Equal(scene, Engine.Scene);
		Assert.Equal(1f, Time.timeScale);
		Relaunch();
		Assert.Equal(103, Main_Menu.Score);
	}

	[Fact]
	public void RoadGrowsOnceAndItsEndDropsOnlyTraffic()
	{
		Play();
		Run("touch road_trigger Player", "touch road_trigger Player");
		Assert.Equal(2, Count("road"));
		Run("wait 1.5", "touch road_exit car", "touch road_exit train", "touch road_exit Player");
		Assert.Equal(1, Count("car"));
		Assert.Equal(0, Count("train"));
		Assert.Equal(1, Count("Player"));
	}

	[Fact]
	public void TurnTriggerCyclesOnThePlayersEntriesOnly()
	{
		Play();
		Run("touch turn_trigger road");
		Assert.Equal(0, Level_manager.Desertcount);
		Run("touch turn_trigger Player");
		Assert.Equal((1, true, false), (Level_manager.Desertcount, Level_manager.Vertic, Level_manager.Hori));
		Assert.False(Shown("turn_trigger"));
		// Engine.Touch ignores contacts while either object is hidden, so the trigger must be
		// shown again before each entry counts; the third entry takes Desertcount back to 0.
		Run("Active_Triger", "touch turn_trigger Player");
		Assert.Equal((2, false, true), (Level_manager.Desertcount, Level_manager.Vertic, Level_manager.Hori));
		Run("Active_Triger", "touch turn_trigger Player");
		Assert.Equal(0, Level_manager.Desertcount);
	}

	[Fact]
	public void MoversMoveByTheirSpeedAndStopWhilePaused()
	{
		Play();
		Run("wait 1");
		var movers = new[] { "road", "camera", "car", "windmill" }.Select(name => Example.Find(name).transform).ToArray();
		(Vector3, Quaternion)[] Places() => movers.Select(t => (t.position, t.rotation)).ToArray();
		var start = Places();
		Run("wait 1");
		var moved = Places();
		Assert.All(start.Zip(moved), pair => Assert.NotEqual(pair.First, pair.Second));
		Run("Pause", "wait 1");
		// The structs are compared field by field, so the paused frames must leave every position
		// and rotation exactly as it was.
		Assert.Equal(moved, Places());
	}
}
