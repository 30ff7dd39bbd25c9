using Xunit;

// The lose screen and the level map, in desert level 1 after the driving tutorial.
public class LoseMapTests
{
	static readonly string[] Race = { "tap desertbody", "tap goground", "wait 3" };
	static readonly string[] Tutorial = { "tap accground", "tap brakeground", "tap balancebackground", "tap mapground" };
	static readonly string[] Lose = { "hit zhadan", "wait 2", "show" };

	[Fact]
	public void LoseScreenButtons()
	{
		// The garage tutorial first, so Sale picks the sale car.
		Play.Fresh("tap startground", "tap garageground", "tap upgradeground", "tap updirground", "tap startupground",
			"tap rewardground", "tap return", "tap okground");
		Assert.Contains("loseui(clone)", Play.Do(Race) + Play.Do(Tutorial) + Play.Do(Lose));
		// Restart brings a new car: the bomb blows it up again.
		Assert.DoesNotContain("loseui", Play.Do("tap restartground", "wait 2", "show"));
		Assert.Contains("loseui(clone)", Play.Do(Lose));
		// Money: the cash store in its place, which brings it back on Done.
		string s = Play.Do("tap moneyground", "show");
		Assert.Contains("storemoneyui(clone)", s);
		Assert.DoesNotContain("loseui", s);
		Assert.Contains("loseui(clone)", Play.Do("tap doneground", "show"));
		// Map with none in stock: the prompt over it; No leaves it.
		Assert.Contains("loseui(clone) mapui(clone)", Play.Do("tap mapground", "show"));
		Assert.Contains("loseui(clone)\n", Play.Do("tap noground", "show"));
		// Exit: the level picker; Garage: the garage on the chosen car; Sale: on the sale car (3).
		Assert.Contains("screens: desertui(clone)", Play.Do("tap exitground", "wait 4", "show"));
		Play.Do("tap goground", "wait 3", "hit zhadan", "wait 2");
		Assert.Contains("carnameword: Army Truck", Play.Do("tap garageground", "wait 4", "show"));
		Play.Do("tap okground", "tap desertbody", "tap goground", "wait 3", "hit zhadan", "wait 2");
		s = Play.Do("tap saleground", "wait 4", "show");
		Assert.Contains("screens: garageui(clone)", s);
		Assert.Contains("carnameword: Hexawheel", s);
	}

	[Fact]
	public void MapViewAndPrompt()
	{
		Play.Fresh("tap startground");
		Play.Do(Race);
		Play.Do(Tutorial);
		// None in stock: the prompt pauses; No resumes; Get opens the cash store, whose Done resumes.
		Assert.Contains("mapui(clone)", Play.Do("tap map", "show"));
		Assert.True(CarData.isPause);
		Assert.DoesNotContain("mapui", Play.Do("tap noground", "show"));
		Assert.False(CarData.isPause);
		string s = Play.Do("tap map", "tap getground", "show");
		Assert.Contains("storemoneyui(clone)", s);
		Assert.DoesNotContain("mapui", s);
		Play.Do("tap doneground");
		Assert.False(CarData.isPause);
		// One in stock, from the lose screen: used up on this level; the view replaces the race screens.
		PlayData.mapCount = 1;
		Assert.Contains("screens: mapviewui(clone)\n", Play.Do("hit zhadan", "wait 2", "tap mapground", "show"));
		Assert.Equal(0, PlayData.mapCount);
		Assert.Equal(1, PlayData.levelMap[0]);
		// Return: the race screens and a car at the start that drives.
		s = Play.Do("tap returnground", "wait 2", "hold acc", "wait 1", "release", "show");
		Assert.Contains("screens: playui(clone) playdisplayui(clone)\n", s);
		Assert.Contains("time: 00:01", s);
		// This level's map bought: the play screen's map button shows it with none in stock.
		Assert.Contains("screens: mapviewui(clone)\n", Play.Do("tap map", "show"));
		Assert.Contains("screens: playui(clone) playdisplayui(clone)\n", Play.Do("tap returnground", "wait 2", "show"));
	}
}
