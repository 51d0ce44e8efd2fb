using Xunit;

// Play: the fish eats, collects, is hurt and starves, and meets
// the creatures that bite, sting the biter or take two bites.
public class PlayTests
{
	// after the countdown the fish swims right along the stars (y -5): the sardine is at x 15,
	// the first hoop at x 25, the jellyfish at x 35, the last star at x 60
	const string Swim = "wait 3.2\naxis Swim_Hoz_PC_A 1\n";

	[Fact]
	public void BitingTheSardineFeedsScoresAndShowsTheSpecialMove()
	{
		using var host = new HostRun();
		string output = host.Run(Swim + "wait 1.35\npress Attack_2_PC_A\nwait 0.3\nscreen\n", "--scene", "1.0");
		Assert.Contains("sound LongBite\nsound Burp\n", output);
		Assert.Contains("_GameManager/HUD/ComboMsg/ComboText \"DASH DEATH!\"", output);
		Assert.DoesNotContain("Sardine [Sardine]", output);
	}

	[Fact]
	public void StarsAndHoopsAreCountedDownToTheAllCollectedPrize()
	{
		using var host = new HostRun();
		string output = host.Run(Swim + "wait 3\nscreen\nwait 4\nscreen\n", "--scene", "1.0");
		string[] screens = output.Split("stack: ");
		Assert.Contains("HUD/Hoops/HoopsText \"1\"", screens[0]);
		Assert.DoesNotContain("Hoop1/Collectible_Hoop", screens[0]);
		Assert.Contains("sound starsGotAudio", screens[1]);
		Assert.Contains("HUD/Stars/StarsCount/StarsText \"0\"", screens[1]);
		Assert.Contains("HUD/Medal [Medal_Silver]", screens[1]);
	}

	[Fact]
	public void TheJellyfishHurtsAndHungerKills()
	{
		using var host = new HostRun();
		string output = host.Run(Swim + "wait 3.4\nscreen\naxis Swim_Hoz_PC_A 0\nwait 30\nscreen\nwait 24\nscreen\n", "--scene", "1.0");
		string[] screens = output.Split("stack: ");
		Assert.Contains("sound Hurt", screens[0]);
		Assert.Contains("HUD/AlertMsg/AlertText \"OUCH!\"", screens[0]);
		Assert.Contains("HUD/AlertMsg/AlertText \"HEALTH LOW!\"", screens[1]);
		Assert.Contains("Derrick/Eyes [Eyes_Ill]", screens[1]);
		Assert.Contains("sound Death", screens[2]);
		Assert.Contains("Derrick/Eyes [Eyes_Closed]", screens[2]);
		Assert.Contains("_InGameMenu/BackgroundGameOver [GameOverBg]", screens[2]);
	}

	[Fact]
	public void TheCreaturesBelowBiteStingAndTakeTwoBites()
	{
		using var host = new HostRun();
		// down to y -20, then right: through the barracuda (x 10), three bites at the grouper (x 20),
		// a bite and a dash at the pufferfish (x 30)
		string bite = "press Attack_1_PC_A\nwait 0.1\nscreen\n";
		string output = host.Run("wait 3.2\naxis Swim_Vert_PC_A 1\nwait 1.5\naxis Swim_Vert_PC_A 0\naxis Swim_Hoz_PC_A 1\nwait 1\nscreen\nwait 0.9\naxis Swim_Hoz_PC_A 0\n"
			+ bite + "wait 0.2\n" + bite + "wait 0.3\n" + bite + "axis Swim_Hoz_PC_A 1\nwait 0.9\naxis Swim_Hoz_PC_A 0\n" + bite + "wait 0.2\npress Attack_2_PC_A\nwait 0.3\nscreen\n", "--scene", "1.0");
		string[] screens = output.Split("stack: ");
		Assert.Contains("HUD/AlertMsg/AlertText \"OUCH!\"", screens[0]);
		Assert.Contains("HUD/BarEffects/BarLose(Clone)", screens[0]);
		Assert.Contains("_GameManager/Grouper [Grouper_Hit]", screens[1]);
		Assert.Contains("HUD/ComboMsg/ComboText \"DAMAGE INFLICTED!\"", screens[1]);
		Assert.Contains("_GameManager/Grouper [", screens[2]);
		Assert.DoesNotContain("_GameManager/Grouper [", screens[3]);
		Assert.Contains("HUD/AlertMsg/AlertText \"OUCH!\"", screens[4]);
		Assert.Contains("_GameManager/Pufferfish [Pufferfish]", screens[4]);
		Assert.Contains("HUD/ComboMsg/ComboText \"DASH DEATH!\"", screens[5]);
		Assert.DoesNotContain("_GameManager/Pufferfish [", screens[5]);
	}
}
