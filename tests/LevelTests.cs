using System.Linq;
using Xunit;

// A level from its countdown to the results, speed levels, the pause menu.
public class LevelTests
{
	// swims right with boost from the end of the countdown: the finish (x 100) in about 5 s
	const string ToFinish = "wait 3.2\naxis Swim_Hoz_PC_A 1\nhold Boost_PC_A\nwait 9\nscreen\n";

	[Fact]
	public void NormalLevelCountsDownPlaysToTheResultsAndContinues()
	{
		using var host = new HostRun();
		string output = host.Run("wait 0.5\nscreen\n" + ToFinish + "press UI_Select_PC_A\nwait 2\n", "--scene", "1.0");
		Assert.Contains("_GameManager/HUD/CountDown [Count_3]", output);
		// the level music loops on a channel of the audio manager's pool
		Assert.Contains("sound Music_Zone1", output);
		Assert.Contains("_LevelComplete/Score \"1050\"", output);
		Assert.Contains("_LevelComplete/Medal [Medal_Silver]", output);
		Assert.Contains("stack: _GameManager > _LevelComplete*", output);
		Assert.Contains("scene 1.1", output);
	}

	[Fact]
	public void ResultsShowANewBestOnlyWhenBeatenAndRestart()
	{
		using var host = new HostRun();
		string first = host.Run(ToFinish, "--scene", "1.0");
		// the stars are saved: a second run has none to take, so its score is no best
		string second = host.Run(ToFinish + "axis UI_Vert_PC_A 1\nwait 0.1\npress UI_Select_PC_A\nwait 2\n", "--scene", "1.0");
		Assert.Contains("HighScoreText \"HIGHSCORE!\"", first);
		Assert.Contains("PerfectStarsText \"PERFECT!\"", first);
		Assert.DoesNotContain("HIGHSCORE!", second);
		Assert.Contains("_LevelComplete/Score \"0\"", second);
		Assert.Contains("scene 1.0", second.Substring(second.IndexOf("_LevelComplete")));
	}

	[Fact]
	public void SpeedLevelLosesMedalsWithTimeAndEndsWhenItRunsOut()
	{
		using var host = new HostRun();
		string finished = host.Run("wait 15\n" + ToFinish, "--scene", "1.3");
		Assert.Contains("_LevelComplete/ScoreLabel \"TIME\"", finished);
		Assert.Contains("_LevelComplete/Medal [Medal_Silver]", finished);
		Assert.DoesNotContain("GoldMarker", finished.Substring(finished.LastIndexOf("stack")));
		// the best time shows on the globe's dot of the level: right, then down twice from the first
		string step = "axis UI_{0}_PC_A 1\nwait 0.1\naxis UI_{0}_PC_A 0\nwait 0.6\n";
		string globe = host.Run("wait 1\npress UI_Select_PC_A\nwait 1.5\npress UI_Select_PC_A\nwait 1.5\n" + string.Format(step, "Hoz")
			+ string.Format(step, "Vert") + string.Format(step, "Vert") + "screen\n", "--scene", "MainMenu");
		Assert.Contains("DotsZone1/1.3 [DotSpeedSelected]", globe);
		Assert.Matches("LevelStats/Score \"[0-9.]+s\"", globe);
		// paused first, with Exit chosen (down three times) and closed: the game-over menu's cursor starts on Restart
		string timedOut = host.Run("wait 3.5\npress Pause_PC_A\nwait 0.5\n" + string.Concat(Enumerable.Repeat(string.Format(step, "Vert"), 3))
			+ "press Pause_PC_A\nwait 65\nscreen\n", "--scene", "1.3");
		Assert.Contains("_GameManager/HUD/Score/ScoreText \"0:00\"", timedOut);
		Assert.Contains("_InGameMenu/BackgroundGameOver [GameOverBg]", timedOut);
		Assert.Contains("_InGameMenu/Restart/Bg [ButtonBgSelected]", timedOut);
		Assert.DoesNotContain("Exception", timedOut);
	}

	[Fact]
	public void WaterSwaysOnWithoutAJumpPastAHundredSeconds()
	{
		using var host = new HostRun();
		// a disaster level keeps the idle fish alive that long; the water's height each tenth of a second
		string output = host.Run("wait 99.4\n" + string.Concat(Enumerable.Repeat("where Water Plane 0\nwait 0.1\n", 12)), "--scene", "1.4");
		float[] heights = output.Split('\n').Where(l => l.Contains("Water Plane 0 at"))
			.Select(l => float.Parse(l.Split(", ")[1], System.Globalization.CultureInfo.InvariantCulture)).ToArray();
		Assert.Equal(12, heights.Length);
		for (int i = 1; i < heights.Length; i++)
			Assert.InRange(System.Math.Abs(heights[i] - heights[i - 1]), 0, 0.15f);
	}

	[Theory]
	[InlineData(false, "ControlsKeys")]
	[InlineData(true, "ControlsController")]
	public void PauseMenuResumesShowsTheControlsAndExits(bool controller, string controls)
	{
		using var host = new HostRun();
		string down = "axis UI_Vert_PC_A 1\nwait 0.1\naxis UI_Vert_PC_A 0\nwait 0.1\n";
		// the fish swims when paused: under the menu it stands still
		string output = host.Run("wait 3.5\naxis Swim_Hoz_PC_A 1\npress Pause_PC_A\nwait 0.5\nwhere Derrick\nwait 1\nwhere Derrick\nscreen\naxis Swim_Hoz_PC_A 0\n"
			+ "press UI_Select_PC_A\nwait 0.5\nscreen\npress Pause_PC_A\nwait 0.5\n"
			+ down + down + "press UI_Select_PC_A\nwait 0.5\nscreen\npress UI_Cancel_PC_A\nwait 0.3\n" + down + "press UI_Select_PC_A\nwait 2\n",
			controller ? new[] { "--scene", "1.0", "--controller" } : new[] { "--scene", "1.0" });
		string[] screens = output.Split("stack: ");
		Assert.Contains("_InGameMenu/Resume/Label \"RESUME\"", screens[0]);
		string[] where = screens[0].Split('\n').Where(l => l.Contains("Derrick at")).ToArray();
		Assert.Equal(where[0], where[1]);
		Assert.StartsWith("_GameManager*", screens[2]);
		Assert.Contains("_InGameMenu/" + controls + " [" + controls + "]", screens[2]);
		Assert.Contains("scene MainMenu", screens[3]);
	}
}
