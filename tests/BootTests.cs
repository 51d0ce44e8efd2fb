/*
 * Runs the Host in controller mode with a given system language and checks that the intro prints
 * the disk-access text expected for that language.
 */
using Xunit;

public class BootTests
{
	[Theory]
	[InlineData("French", "ACCÉDER AU DISQUE")]
	[InlineData("Japanese", "ACCESSING DISK")]
	public void BootShowsTextsInTheSystemLanguage(string language, string saving)
	{
		using var host = new HostRun();
		string output = host.Run("wait 4\nscreen\n", "--controller", "--language", language);
		Assert.Contains("scene Intro", output);
		Assert.Contains("_System", output);
		Assert.Contains(saving, output);
	}
}
