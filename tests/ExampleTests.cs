/*
 * Feeds Program.Main one show command; the end of input then stops its loop, and the printed
 * screen is checked.
 */
using System.IO;
using Xunit;

public class ExampleTests
{
	[Fact]
	public void StartsAtLevelZeroAndShowsTheStartMenu()
	{
		Play.Fresh();
		System.Console.SetIn(new StringReader("show\n"));
		string screen = Play.Output(() => Program.Main(new string[0]));
		Assert.Contains("level 0\nbuttons: Play, Score, Exit\n", screen);
	}
}
