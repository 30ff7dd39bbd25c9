/*
 * Runs the README example from a clean start: each screen appears, the unknown tap is reported,
 * and no exception text shows.
 */
using Xunit;

public class HostTests
{
	// The README's example on a clean start.
	[Fact]
	public void ExampleShowsHomeWorldSelectAndGarage()
	{
		string s = Play.Fresh("show", "tap startground", "show", "tap garageground", "show", "tap nosuchthing");
		Assert.Contains("screens: shouyeui(clone)", s);
		Assert.Contains("screens: zhutiui(clone)", s);
		Assert.Contains("garageui(clone)", s);
		Assert.Contains("no such object: nosuchthing", s);
		Assert.DoesNotContain("Exception", s);
	}
}
