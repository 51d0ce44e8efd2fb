using System;
using System.Linq;
using Xunit;

// The disaster levels, a mine pushed by the player that goes off at the end of its counter.
public class DisasterTests
{
	static string Swim(string axis, float value, float seconds)
	{
		return FormattableString.Invariant($"axis {axis} {value}\nwait {seconds}\naxis {axis} 0\n");
	}

	[Fact]
	public void ContainerMineMissesFromAboveThenHitsTheContainerAndTheLevelEnds()
	{
		using var host = new HostRun();
		// after the intro: over the mine and down onto it (pushed to the sea floor), then back, level with it, right into it and on into the spill
		string output = host.Run("wait 4\n" + Swim("Swim_Vert_PC_A", -1, 0.4f) + Swim("Swim_Hoz_PC_A", 1, 1.5f) + Swim("Swim_Vert_PC_A", 1, 0.6f)
			+ "wait 6.5\nscreen\n" + Swim("Swim_Hoz_PC_A", -1, 1.5f) + Swim("Swim_Vert_PC_A", -1, 0.2f) + Swim("Swim_Hoz_PC_A", 1, 2.5f)
			+ "wait 7.5\nscreen\nwait 1.5\nscreen\nwait 3\n", "--scene", "1.4");
		string[] screens = output.Split("stack: ");
		Assert.Contains("sound AboveWaterAmbience", screens[0]);
		Assert.Contains("sound MineExplosion", screens[0]);
		Assert.Contains("MineFish(Clone) [MineFish]", screens[0]);
		Assert.DoesNotContain("ToxicSpill", screens[0]);
		Assert.Contains("_GameManager/PollutionBoards/Board [ToxicSpill]", screens[1]);
		// the spill hurts: the hurt message shows and is gone a second later
		Assert.Contains("sound Hurt", screens[1]);
		Assert.Contains("AlertText \"OUCH!\"", screens[1]);
		Assert.DoesNotContain("OUCH!", screens[2]);
		Assert.Contains("scene 1.5", screens[3]);
		Assert.Contains("<Level>6</Level>", host.Saved("ProgressionSave"));
		// the globe shows the zone's disaster done
		Assert.Contains("Globe/DisasterPatch1 [DisasterPatch]", host.Run("wait 1\nscreen\n", "--scene", "MainMenu"));
	}

	[Fact]
	public void NuclearMinesMustHitTheStationsInOrderUntilTheReactorGoes()
	{
		using var host = new HostRun();
		// each try: right into the mine, then back to make up for the blast's push
		string push = Swim("Swim_Hoz_PC_A", 1, 2.3f) + Swim("Swim_Hoz_PC_A", -1, 2f) + "wait 3\n";
		// a miss: chasing the mine pushes it twice, past the first station
		string output = host.Run("wait 0.5\nwhere Dome\nhold Boost_PC_A\n" + Swim("Swim_Hoz_PC_A", 1, 2) + "release Boost_PC_A\n" + Swim("Swim_Hoz_PC_A", -1, 4.3f)
			+ "wait 1\nscreen\n" + push + "screen\n" + push + "wait 1.5\nscreen\n"
			+ Swim("Swim_Vert_PC_A", -1, 0.06f) + push + push + "wait 1.5\n" + Swim("Swim_Vert_PC_A", -1, 0.1f) + push + push + "screen\nwait 5\n", "--scene", "2.4");
		string[] screens = output.Split("stack: ");
		Assert.DoesNotContain("HitEffect", screens[0]);
		Assert.Contains("Station1/Dome at (39.5, 0.0", screens[0]);
		Assert.Contains("Station2/Dome at (55.0, 0.0", screens[0]);
		Assert.Contains("Reactor/Dome at (75.0, 0.0", screens[0]);
		Assert.Contains("MineFish(Clone) [MineFish]", screens[0]);
		Assert.Equal(4, screens[1].Split('\n').Count(l => l.Contains("Station1/HitEffect(Clone) [DomeCrack]")));
		Assert.Contains("sound DomeExplode", screens[2]);
		Assert.DoesNotContain("Station1", screens[2]);
		Assert.Contains("_GameManager/NuclearComplex/Station2/Dome [Dome]", screens[2]);
		Assert.Contains("sound ReactorExplosion", screens[3]);
		Assert.Contains("_GameManager/Pollutions [NuclearCloud]", screens[3]);
		Assert.Contains("scene 2.5", screens[4]);
		Assert.Contains("<Level>14</Level>", host.Saved("ProgressionSave"));
	}
}
