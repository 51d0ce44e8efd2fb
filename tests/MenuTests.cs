/*
 * Each test starts the Host through HostRun, on the main menu or on a deep-linked level, and
 * drives it with a script of stick pushes, button presses, key presses and waits. It then checks
 * the printed screen dumps, scene changes, logs and saved prefs. Saves prepares a state: it runs
 * the Host once so the prefs file exists, rewrites progression and per-level fields in that JSON,
 * and must come before the run that is to read them. One HostRun, with one prefs file, spans all
 * runs of a test, so later runs see what earlier ones saved.
 */
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;
using System.Text.RegularExpressions;
using Xunit;

/// <summary>The main menu: navigation and exit dialog, globe, high scores, settings, credits.</summary>
public class MenuTests
{
	const string Menu = "--scene";

	// A stick pushed for one frame, then let go and the given time waited.
	static string Push(string axis, int value, float after = 0.6f) => $"axis {axis} {value}\nwait 0.1\naxis {axis} 0\nwait {after}\n";
	/// <summary>
	/// Each step waits 0.6 s after release, which clears the 0.5 s pause in which the menu ignores
	/// a second push.
	/// </summary>
	static readonly string Right = Push("UI_Hoz_PC_A", 1), Left = Push("UI_Hoz_PC_A", -1), Down = Push("UI_Vert_PC_A", 1);
	const string Select = "press UI_Select_PC_A\nwait 1\n", Cancel = "press UI_Cancel_PC_A\nwait 1\n";
	/// <summary>
	/// Sends both the cancel button and the Escape key before the wait.
	/// </summary>
	const string Escape = "press UI_Cancel_PC_A\nkey Escape\nwait 1\n";

	/// <summary>A first run writes the saves; then progression and some level results are set in them.</summary>
	static void Saves(HostRun host, int zone, int level, params (int Id, string Field, string Value)[] results)
	{
		// A short run is enough for the Host to write its saves, and the deserialize below needs
		// that file to exist.
		host.Run("wait 0.1\n", Menu, "MainMenu");
		var prefs = JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(host.Prefs));
		// \s* lets the pair match across any whitespace. For example, Saves(host, 1, 11) leaves
		// <Zone>1</Zone><Level>11</Level>.
		prefs["ProgressionSave"] = Regex.Replace(prefs["ProgressionSave"], @"<Zone>\d+</Zone>\s*<Level>\d+</Level>", $"<Zone>{zone}</Zone><Level>{level}</Level>");
		// For each result, the pattern finds that LevelId and scans lazily, without crossing
		// </SaveLevel>, to the named field. It then replaces the field's text up to the next '<'.
		// "${1}" keeps a value such as "900" from being read as group 1900.
		foreach (var r in results)
			prefs["LevelSave"] = Regex.Replace(prefs["LevelSave"], $@"(<LevelId>{r.Id}</LevelId>(?:(?!</SaveLevel>).)*?<{r.Field}>)[^<]*", "${1}" + r.Value, RegexOptions.Singleline);
		// Written back so that the next Run starts from the edited saves.
		File.WriteAllText(host.Prefs, JsonSerializer.Serialize(prefs));
	}

	[Fact]
	public void MenuMovesBetweenItemsAndTheExitDialogQuitsOnYes()
	{
		using var host = new HostRun();
		// the second push comes within the 0.5 s pause and is ignored
		string output = host.Run("wait 1\n" + Push("UI_Hoz_PC_A", 1, 0.1f) + Right + "screen\n" + Select + "screen\n" + Cancel
			+ Escape + "screen\n" + Left + Right + Select + "screen\n" + Escape + Left + Select, Menu, "MainMenu");
		// Only one of the two right pushes counts, so the cursor stops on Scores and never reaches
		// Settings.
		Assert.Contains("ScoresButton/Bg [ButtonBgSelected]", output);
		Assert.DoesNotContain("SettingsButton/Bg [ButtonBgSelected", output);
		Assert.Contains("BackHolder/BackText \"BACK\"", output);
		Assert.Contains("ExitGameMenu/Message \"EXIT GAME?\"", output);
		Assert.Contains("log SwitchOptions : isYesSelected = True", output);
		Assert.Matches("(?m)^quit$", output);
		Assert.DoesNotContain("Exception", output);
	}

	[Fact]
	public void GlobeShowsLockedZonesAndLoadsTheSelectedLevel()
	{
		using var host = new HostRun();
		// The last press waits 3 s so that the load of level 1.0 shows in the output.
		string output = host.Run("wait 1\n" + Select + Left + "screen\n" + Select + Right + Select + "screen\n" + "press UI_Select_PC_A\nwait 3\n", Menu, "MainMenu");
		Assert.Contains("SubCrumb \"LOCKED\"", output);
		Assert.Contains("PlayItem/Padlock [Padlock]", output);
		Assert.Contains("DotsZone1/1.0 [DotNormalSelected]", output);
		Assert.Contains("DotsZone1/1.1 [DotNormalLocked]", output);
		Assert.Contains("scene 1.0", output);
		Assert.DoesNotContain("scene 2.0", output);
	}

	[Fact]
	public void UnlockedZoneShowsReachedLevelsWithTheirStats()
	{
		using var host = new HostRun();
		Saves(host, 1, 11, (9, "Score", "900"), (9, "Hoops", "1"), (9, "Stars", "12"), (9, "Medal", "Bronze"));
		// three levels are reached in zone 2: a step past the third wraps back to the first
		string output = host.Run("wait 1\n" + Select + Left + Select + Left + Left + "screen\n" + Down + "screen\n", Menu, "MainMenu");
		Assert.Contains("SubCrumb \"ASIA\"", output);
		Assert.Contains("LevelStats/Medal [MedalBronze]", output);
		Assert.Contains("LevelStats/Score \"900\"", output);
		Assert.Contains("LevelStats/HoopsTotal \"/4\"", output);
		Assert.Contains("ZoneStats/HoopsNeeded \"14\"", output);
		Assert.Contains("SubSubCrumb \"3\"", output);
		Assert.Contains("DotsZone2/2.3 [DotNormalLocked]", output);
	}

	[Fact]
	public void DeepLinkFromTheIntroOpensTheMenuOnThatLevel()
	{
		using var host = new HostRun();
		Saves(host, 1, 11);
		// The long wait lets the intro run its course before the menu opens on the linked level.
		string output = host.Run("wait 70\nscreen\n" + "press UI_Select_PC_A\nwait 3\n", "--deeplink", "2.1");
		Assert.Contains("DotsZone2/2.1 [DotNormalSelected]", output);
		Assert.Contains("scene 2.1", output);
		Assert.DoesNotContain("Exception", output);
	}

	[Fact]
	public void HighScoresShowTotalsAndARowPerReachedLevel()
	{
		using var host = new HostRun();
		// Each total comes from a single set value: 1500 for score and 42.5 for time. The total
		// time is printed with two decimals ("42.50s"), while the row shows "42.5s".
		Saves(host, 1, 10, (1, "Score", "1500"), (1, "Medal", "Silver"), (4, "LevelTime", "42.5"), (4, "Medal", "Gold"));
		string output = host.Run("wait 2.5\nscreen\n", Menu, "MainMenu");
		Assert.Contains("totalScore \"1500\"", output);
		Assert.Contains("totalTime \"42.50s\"", output);
		Assert.Contains("zoneHolder_0/0. Normal/medalRenderer [silverMedal]", output);
		Assert.Contains("zoneHolder_0/3. Speed/timeField \"42.5s\"", output);
		Assert.Contains("zoneHolder_0/4. Disaster/sillyField", output);
		Assert.Contains("zoneHolder_1/9. Normal", output);
		// With progression at level 10, level 10 gets no row and there is no holder for a third
		// zone.
		Assert.DoesNotContain("10. Speed", output);
		Assert.DoesNotContain("zoneHolder_2/", output);
	}

	[Fact]
	public void SettingsAreSavedOnLeavingAndShownInTheNextRun()
	{
		using var host = new HostRun();
		// The stick is held for 0.33 s so that a setting moves, then released for 0.1 s.
		string hold = "axis UI_Hoz_PC_A {0}\nwait 0.33\naxis UI_Hoz_PC_A 0\nwait 0.1\n";
		// Two rights reach Settings. Each row is then held once (right, left, right) with Down
		// between them, and Cancel leaves the page.
		host.Run("wait 1\n" + Right + Right + Select + string.Format(hold, 1) + Down + string.Format(hold, -1) + Down + string.Format(hold, 1) + Cancel, Menu, "MainMenu");
		string saved = host.Saved("SettingsSave");
		// Group 1 is the text up to the next tag, parsed with the invariant culture.
		float Volume(string name) => float.Parse(Regex.Match(saved, $"<{name}>([^<]*)").Groups[1].Value, CultureInfo.InvariantCulture);
		// Compared to three decimal places.
		Assert.Equal(0.9f, Volume("MusicVolume"), 3);
		Assert.Equal(0.5f, Volume("SfxVolume"), 3);
		Assert.Contains("<PcMouseControl>true", saved);
		Assert.Contains("log TRUE", host.Run("wait 0.1\n", Menu, "MainMenu"));
		// a level started on its own keeps the mouse choice through its controls page
		host.Run("wait 3.5\npress Pause_PC_A\nwait 0.5\n" + Down + Down + "press UI_Select_PC_A\nwait 0.5\n" + Cancel, Menu, "1.0");
		Assert.Contains("<PcMouseControl>true", host.Saved("SettingsSave"));
	}

	[Fact]
	public void ACompletedGameSkipsTheEndMovieWithItsSkipPromptAlone()
	{
		using var host = new HostRun();
		// Progression set to zone 3, level 32, with a score for level 32.
		Saves(host, 3, 32, (32, "Score", "700"));
		string output = host.Run("wait 70\n" + Select + "wait 2.5\naxis Swim_Hoz_PC_A 1\nhold Boost_PC_A\nwait 15\n" + Select + "wait 2\nscreen\n", "--deeplink", "4.7");
		// If "scene End" is never printed, IndexOf returns -1 and Substring throws, so the test
		// fails there.
		string end = output.Substring(output.IndexOf("scene End"));
		Assert.Contains("SkipHolder/SkipText \"SKIP\"", end);
		Assert.DoesNotContain("SelectHolder", end);
	}

	[Fact]
	public void CreditsShowTheCompletedStarsOnlyForACompletedGame()
	{
		using var host = new HostRun();
		string output = host.Run("wait 1\n" + Left + Select + "screen\n", Menu, "MainMenu");
		Assert.Contains("Credits/designLabel \"IDEA+CONCEPT\"", output);
		// This is checked before Saves marks the game as completed.
		Assert.DoesNotContain("CompletedStars", output);
		Saves(host, 3, 32, (32, "Score", "700"));
		Assert.Contains("CreditsItem/CompletedStars [CompletedStars]", host.Run("wait 1\n" + Left + Select + "screen\n", Menu, "MainMenu"));
	}
}
