using System;
using UnityEngine;
using Xunit;

// The platform stand-in's daily bonus, as the home screen asks for it (paid/unpaid billing: GarageTests.StoresBillUnpaidThenPaid).
public class PlatformTests
{
	[Fact]
	public void DailyBonusOncePerDayCountsConsecutiveDays()
	{
		string home = "tap startground|tap returnground|show";
		Assert.Contains("screens: shouyeui(clone) wheelui(clone)", Play.Fresh(home.Split('|')));
		Assert.DoesNotContain("wheelui", Play.Do(("tap doneground|" + home).Split('|')));
		Assert.Equal(1, Platform.getDailyBounsDay());
		PlayerPrefs.SetString("bonusDate", DateTime.Now.Date.AddDays(-1).ToString("yyyy-MM-dd"));
		Assert.Contains("wheelui(clone)", Play.Do(home.Split('|')));
		Assert.Equal(2, Platform.getDailyBounsDay());
	}
}
