/*
 * Runs the program's scenes under xUnit by typing the same lines the console loop reads. Each test
 * loads a scene with Load or Started, feeds frames through Program.Play, then reads Engine.labels,
 * positions, Animator clips, sprite names and PlayerPrefs. Walk and Deliver turn target positions
 * into frame counts, so they rely on the fixed frame time and the speed Build gives both players.
 * PlayerPrefs and the engine's lists are static, so a test first sets any stored value it depends
 * on.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;
using static Program;

/// <summary>
/// Plays the scenes the start builds through the stand-in's frames (50 a second, speed 5 moves 0.1
/// a frame). One class, so the tests share the engine's static state one at a time.
/// </summary>
public class Jobs
{
	/// <summary>
	/// hp is written before Engine.Load so that a level starts with the chosen health. The title
	/// test shows that scene 0 resets it to 100 within one frame.
	/// </summary>
	static void Load(int scene, int hp = 100)
	{
		PlayerPrefs.SetInt("ghost_hp", hp);
		Engine.build = Program.Build;
		Engine.Load(scene);
	}

	/// <summary>
	/// Loads a level and waits out its 3 s countdown.
	/// </summary>
	static void Started(int level, int hp = 100)
	{
		// 151 frames are 3.02 s. The countdown test finds the monk still at x 0 after 150 frames
		// and 1 unit on after 161, so movement begins on frame 152.
		Load(level, hp);
		Play("151");
	}

	static GameObject Find(string name)
	{
		// Unlike GameObject.Find, this also searches inactive objects, so a test can check that
		// the door or buttons_back went inactive. It gives null once an object is destroyed, which
		// is how a picked-up orb is seen.
		return Engine.objects.FirstOrDefault(o => o.name == name);
	}

	static Vector3 At(string name)
	{
		return Find(name).transform.position;
	}

	static string Clip(string name)
	{
		return Find(name).GetComponent<Animator>().clip;
	}

	static string Sprite(string name)
	{
		return Find(name).GetComponent<SpriteRenderer>().sprite.name;
	}

	/// <summary>
	/// Walks a player in straight lines, first across, then up or down.
	/// </summary>
	static void Walk(string player, float x, float y)
	{
		string n = player == "ghost" ? "_P1" : "_P2";
		// Each frame moves 0.1. The monk going from (0, 0) to orb 1 at (3, 4) gives dx 30 and dy
		// 40, so the lines are "30 Horizontal_P2=1" then "40 Vertical_P2=1". Moving along one axis
		// at a time keeps the full 0.1 a frame, since a diagonal step covers only sqrt 0.5 of it
		// per axis. A zero distance runs zero frames.
		int dx = (int)Math.Round((x - At(player).x) / 0.1f);
		int dy = (int)Math.Round((y - At(player).y) / 0.1f);
		Play(Math.Abs(dx) + " Horizontal" + n + "=" + Math.Sign(dx));
		Play(Math.Abs(dy) + " Vertical" + n + "=" + Math.Sign(dy));
	}

	/// <summary>
	/// The monk fetches orb i and presses key (Space by default) at the goal.
	/// </summary>
	static void Deliver(int i, string key = "Space")
	{
		// Orb i sits at (3i, 4) and the goal at (0, -4), as Build places them. Each Play line
		// holds its keys only for its own frames, so Space is pressed for a single frame.
		Walk("monk", 3 * i, 4);
		Play("1 Space");
		Walk("monk", 0, -4);
		Play("1 " + key);
	}

	[Fact]
	public void TitleTypesTheStoryThenAKeyLoadsALevel()
	{
		Load(0, 7);
		Play("1");
		Assert.Equal(100, PlayerPrefs.GetInt("ghost_hp"));
		Assert.Contains("tama", Engine.labels);
		Assert.Contains("Press any key to start", Engine.labels);
		Play("100 Space");
		Assert.DoesNotContain("tama", Engine.labels);
		Assert.DoesNotContain("Press any key to start", Engine.labels);
		Assert.Equal(-1.5, At("ghost").y, 1);
		Assert.Equal(-1.5, At("monk").y, 1);
		Play("400 Space");
		Assert.Equal("accelerating her Youkai transformation.", Engine.labels.Last());
		Play("1");
		Play("1 Space");
		Assert.InRange(Engine.scene, 1, 4);
	}

	[Fact]
	public void TitleKeepsAKeyBeforeTheStoryEndsAndTypesFasterWhileHeld()
	{
		Load(0);
		Play("1 Space");
		Play("99");
		// Labels can hold null entries, which count as 0 here. Held Space must type more than
		// twice this baseline in the same 100 frames.
		int slow = Engine.labels.Sum(l => l?.Length ?? 0);
		Play("100 Space");
		Assert.True(Engine.labels.Sum(l => l?.Length ?? 0) - slow > 2 * slow);
		Play("1");
		Play("1 Space");
		Assert.Equal(0, Engine.scene);
	}

	[Fact]
	public void LevelStartResetsFlagsAndCountsDownBeforeAnyoneMoves()
	{
		// PlayerPrefs persists across tests, so both flags are set to 1 first to prove that
		// loading a level zeroes them.
		PlayerPrefs.SetInt("orb", 1);
		PlayerPrefs.SetInt("gameover", 1);
		Load(2);
		Play("1 Horizontal_P2=1");
		Assert.Equal(0, PlayerPrefs.GetInt("orb"));
		Assert.Equal(0, PlayerPrefs.GetInt("gameover"));
		Assert.Contains("3", Engine.labels);
		Play("149 Horizontal_P2=1");
		Assert.Contains("1", Engine.labels);
		Assert.Equal(0, At("monk").x);
		Play("11 Horizontal_P2=1");
		Assert.DoesNotContain("1", Engine.labels);
		Assert.Equal(1, At("monk").x, 3);
		Assert.Contains("100 / 100", Engine.labels);
		Play("40");
		Assert.Contains("99 / 100", Engine.labels);
	}

	[Fact]
	public void PlayersMoveAtSpeedWithTheirClips()
	{
		Started(1);
		Play("10 Horizontal_P1=-1 Vertical_P1=1 Vertical_P2=-1");
		Assert.Equal(-4 - Math.Sqrt(0.5), At("ghost").x, 3);
		Assert.Equal(Math.Sqrt(0.5), At("ghost").y, 3);
		Assert.Equal("ghost_left", Clip("ghost"));
		Assert.Equal(-1, At("monk").y, 3);
		Assert.Equal("walk_left", Clip("monk"));
		Play("1 Horizontal_P2=1");
		Assert.Equal("ghost_idle", Clip("ghost"));
		Assert.Equal("walk_right", Clip("monk"));
	}

	[Fact]
	public void MonkPicksUpAnOrbAndCarriesOnlyOne()
	{
		Started(2);
		Walk("monk", 3, 4);
		Play("1 Space");
		Assert.Equal(1, PlayerPrefs.GetInt("orb"));
		Play("1");
		Assert.Null(Find("orb 1"));
		Assert.Equal("idle_orb", Clip("monk"));
		Walk("monk", 6, 4);
		Assert.Equal("walk_right_orb", Clip("monk"));
		Play("1 Space");
		Play("1");
		Assert.NotNull(Find("orb 2"));
	}

	[Fact]
	public void GhostHoldingTheSwitchHidesTheDoorAndDrainsFasterUntilReleasedOrLeft()
	{
		Started(1);
		Walk("ghost", -8, 0);
		Play("110 Space");
		Assert.Equal("switch_blue", Clip("switch"));
		Assert.False(Find("door").activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt("switch"));
		Assert.Contains("95 / 100", Engine.labels);
		foreach(string release in new[] { "1", "12 Space Horizontal_P1=1" })
		{
			Play("1 Space");
			Play(release);
			Assert.Equal("switch_red", Clip("switch"));
			Assert.True(Find("door").activeSelf);
			Assert.Equal(0, PlayerPrefs.GetInt("switch"));
		}
	}

	[Fact]
	public void DeliveringAnOrbFillsTheStoneAndRestoresHealth()
	{
		Started(2, 50);
		Deliver(1, "Joystick1Button0");
		Assert.Contains("Collected: 0 / 2", Engine.labels);
		Play("1 Joystick2Button0");
		Assert.Contains("Collected: 1 / 2", Engine.labels);
		Assert.Contains("72 / 100", Engine.labels);
		Assert.Equal("tombstone 1/2", Sprite("goal"));
		Assert.Equal(0, PlayerPrefs.GetInt("orb"));
	}

	[Fact]
	public void GoalWithoutAnOrbDoesNothingAndHealthStopsAtMax()
	{
		Started(2);
		Walk("monk", 0, -4);
		Play("1 Space");
		Assert.Contains("Collected: 0 / 2", Engine.labels);
		Deliver(1);
		Assert.Contains("100 / 100", Engine.labels);
	}

	[Fact]
	public void TombstoneStepsAlongTheRunOfEachLevelsMax()
	{
		for(int max = 1; max <= 4; max++)
		{
			Started(max);
			Assert.Equal("tombstone 0/" + max, Sprite("goal"));
			for(int i = 1; i <= max; i++)
			{
				Deliver(i);
				Assert.Equal("tombstone " + i + "/" + max, Sprite("goal"));
			}
			Play("1");
			Assert.Equal(1, PlayerPrefs.GetInt("ritual"));
		}
	}

	[Fact]
	public void FullStoneStartsTheRitualThenTheNextLevel()
	{
		Started(1, 60);
		Deliver(1);
		Play("1");
		// The health text is kept so that, after the next level loads 251 frames later, finding
		// the same text proves the health carried over.
		string hp = Engine.labels.First(l => l.EndsWith(" / 100"));
		Assert.Contains("10 seconds left!", Engine.labels);
		Assert.True(Find("buttons_back").activeSelf);
		Play("300 Horizontal_P2=1");
		Assert.Equal(0, At("monk").x, 3);
		Assert.Contains("4 seconds left!", Engine.labels);
		Assert.False(Find("buttons_back").activeSelf);
		Assert.Equal(4, Engine.objects.Count(o => o.name.EndsWith("(Clone)")));
		Play("200");
		Assert.Equal("door_hor_l_opening", Clip("exit_door"));
		Assert.Equal(1, Engine.scene);
		Play("50");
		Play("1");
		Assert.Contains(hp, Engine.labels);
		Assert.Contains("3", Engine.labels);
	}

	[Fact]
	public void HealthRunsOutToGameOverThenAKeyLoadsALevel()
	{
		Started(3, 2);
		Play("50");
		Assert.Contains("1 / 100", Engine.labels);
		Play("51");
		Assert.Contains("GAMEOVER", Engine.labels);
		Assert.DoesNotContain("0 / 100", Engine.labels);
		Play("10 Horizontal_P2=1");
		Assert.Equal(0, At("monk").x);
		Play("1 Space");
		Play("1");
		Assert.Contains("3", Engine.labels);
	}
}
