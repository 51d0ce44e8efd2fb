using System.Linq;
using Xunit;

// The cod shoal beyond the stars of a level.
public class CreatureTests
{
	[Fact]
	public void AShoalAppearsAsTheFishComesNearFleesWhenBittenAndIsGoneWhenItLeaves()
	{
		using var host = new HostRun();
		// swim right: at x 35 the shoal sleeps, at x 60 it is there; bite into it, then boost back left
		string bites = string.Concat(Enumerable.Repeat("press Attack_1_PC_A\nwait 0.3\n", 7));
		string output = host.Run("wait 3.2\naxis Swim_Hoz_PC_A 1\nwait 3.5\nscreen\nwait 2.5\nscreen\nwait 0.6\n" + bites
			+ "axis Swim_Hoz_PC_A -1\nhold Boost_PC_A\nwait 4\nscreen\n", "--scene", "1.0");
		string[] screens = output.Split("stack: ");
		Assert.DoesNotContain("CodShoal/", screens[0]);
		Assert.Contains("_GameManager/CodShoal/Cod(Clone) [Cod]", screens[1]);
		Assert.Contains("_GameManager/CodShoal/Tuna(Clone) [Tuna]", screens[1]);
		Assert.Contains("sound CodScared\nsound Burp\nsound CodDeath\n", screens[2]);
		Assert.DoesNotContain("CodShoal/", screens[2].Substring(screens[2].LastIndexOf("CodDeath")));
	}
}
