using System.IO;
using Xunit;

public class StartupTests
{
	[Fact]
	public void FirstRunCreatesTheSavesAndTheSecondLoadsThem()
	{
		using var host = new HostRun();
		// an empty saves file is a first run too
		File.WriteAllText(host.Prefs, "");
		string first = host.Run("wait 12\n");
		Assert.Contains("log no progression data", first);
		string prefs = File.ReadAllText(host.Prefs);
		Assert.Contains("<Zone>0</Zone>", prefs);
		Assert.Contains("<Level>1</Level>", prefs);
		Assert.Contains("<MusicVolume>0.7</MusicVolume>", prefs);
		// Split pieces minus one counts the SaveLevel tags, so the first run must write exactly
		// 32.
		Assert.Equal(32, prefs.Split("<SaveLevel>").Length - 1);
		string second = host.Run("wait 12\n");
		Assert.DoesNotContain("no progression data", second);
		// The second run must load the saves without rewriting them, so the file stays
		// byte-for-byte equal.
		Assert.Equal(prefs, File.ReadAllText(host.Prefs));
	}

	[Fact]
	public void IntroPlaysItsSplashesAndSkipsOnlyWhereAllowed()
	{
		using var host = new HostRun();
		host.Run("wait 12\n");
		// the logo cannot be skipped before its time; on a repeat load the movie can
		string output = host.Run("press UI_Select_PC_A\nwait 1\nscreen\nwait 10\nscreen\npress UI_Cancel_PC_A\nwait 0.3\nscreen\nwait 2\n", "--controller");
		// Piece 0 is the log before the first dump; piece n holds what the nth dump printed.
		string[] screens = output.Split("stack:");
		Assert.Contains("StudioLogo", screens[0]);
		Assert.Contains("IntroMovie", screens[1]);
		Assert.Contains("\"SKIP\"", screens[1]);
		// the intro screen loses focus and fades out as it is popped
		Assert.Contains("iTween Camera Fade", screens[2]);
		Assert.StartsWith(" _Intro\n", screens[3]);
		// The main menu must load only after the final dump, once the intro has been popped.
		Assert.True(output.IndexOf("scene MainMenu") > output.LastIndexOf("stack:"));
	}

	[Fact]
	public void EndMovieCannotBeSkippedBeforeItWasWatched()
	{
		using var host = new HostRun();
		string output = host.Run("wait 3\npress UI_Select_PC_A\nwait 0.5\nscreen\nwait 35\n", "--scene", "End");
		Assert.Contains("EndMovie/Subtitle \"\"SO MANY LIVES LOST\"\"", output);
		// Select did not end the movie, so the main menu loads only after the dump.
		Assert.True(output.IndexOf("scene MainMenu") > output.IndexOf("stack:"));
	}

	[Fact]
	public void LoadingScreenShowsFishTipAndTheNextLevelsBadge()
	{
		using var host = new HostRun();
		string output = host.Run("wait 3.2\naxis Swim_Hoz_PC_A 1\nhold Boost_PC_A\nwait 12\npress UI_Select_PC_A\nwait 0.6\nscreen\nwait 2\n", "--scene", "1.2");
		Assert.Contains("LoadingTitle \"LOADING\"", output);
		Assert.Contains("SpecialLevelType [SpeedLevel]", output);
		// Only a leading capital is checked, not which tip appears.
		Assert.Matches("Tips/TipText \"[A-Z]", output);
		Assert.Contains("scene 1.3", output);
	}
}
