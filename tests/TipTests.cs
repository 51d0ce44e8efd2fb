using Xunit;

// The first level's swim hint shows the tip, the move ticks it, it hides and does not come back.
public class TipTests
{
	[Fact]
	public void SwimTipWaitsForTheMoveTicksHidesAndStaysDone()
	{
		using var host = new HostRun();
		// swimming slowly (under half the axis) enters the hint without doing the move
		string output = host.Run("wait 3.2\naxis Swim_Hoz_PC_A 0.4\nwait 1\nscreen\naxis Swim_Hoz_PC_A 1\nwait 0.1\nscreen\n"
			+ "axis Swim_Hoz_PC_A 0\nwait 2.5\nscreen\naxis Swim_Hoz_PC_A -1\nwait 1\nscreen\n", "--scene", "1.0");
		string[] screens = output.Split("stack: ");
		Assert.Contains("_GameManager/Tip/TipText \"USE DIRECTIONAL ARROWS TO SWIM\"", screens[0]);
		Assert.Contains("_GameManager/Tip/TipImage [Tip_Swim_Keys]", screens[0]);
		Assert.Contains("_GameManager/Tip/TipImage [Tick]", screens[1]);
		Assert.DoesNotContain("_GameManager/Tip/", screens[2] + screens[3]);
	}
}
