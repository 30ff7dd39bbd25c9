using System;
using UnityEngine;
using Xunit;

// The garage and the shops, played through the host.
public class GarageTests
{
	// The garage tutorial to its end (80 cash); leaves car 1's upgrade screen open.
	static readonly string[] Tutorial = { "tap startground", "tap garageground", "tap upgradeground",
		"tap updirground", "tap startupground", "tap rewardground" };

	/// <summary>
	/// Only the output of the extra lines is returned; the output of the tutorial run is dropped.
	/// </summary>
	static string AfterTutorial(params string[] lines)
	{
		Play.Fresh(Tutorial);
		return Play.Do(lines);
	}

	[Fact]
	public void BrowseSelectAndLeave()
	{
		string s = AfterTutorial("tap return", "tap xuanlift", "show", "tap xuanright", "tap xuanright", "show", "tap return", "show");
		Assert.Contains("selectedwords: LOCKED", s);
		Assert.Contains("selectedwords: 3000", s);
		Assert.Contains("screens: zhutiui(clone)", s);
		// When the garage is entered from the desert picker, escape leads back there, and browsing
		// without selecting leaves CarNumber at 1.
		s = Play.Restart("tap startground", "tap desertbody", "tap garageground", "tap xuanright", "key escape", "show");
		Assert.Contains("screens: desertui(clone)", s);
		Assert.Equal(1, PlayData.CarNumber);
	}

	[Fact]
	public void BuyCarsWithCoinsAndCash()
	{
		string s = AfterTutorial("tap return", "tap xuanright", "tap selectedground", "show");
		Assert.Contains("garageui(clone) storecoinui(clone)", s);
		Platform.billingPaid = true;
		s = Play.Do("tap coin1ground", "tap doneground", "tap selectedground", "tap xuanright", "tap xuanright",
			"tap xuanright", "tap xuanright", "tap xuanright", "tap selectedground", "show");
		// The coin pack's 5000 less the 3000 car leaves 2000. Five places on, the car costs 600
		// cash, more than the 80 held, so the cash store opens.
		Assert.Contains("screens: garageui(clone) storemoneyui(clone)\n  coindisplay: 2000\n  moneydisplay: 80\n  selectedwords: 600", s);
		Play.Do("tap money2ground", "tap doneground", "tap selectedground", "tap okground");
		Play.Restart();
		// The cash works out as 80 + 1300 from money2 - 600 = 780, and CarNumber 7 is the car
		// bought for cash.
		Assert.Equal((7, 2000f, 780f, 1), (PlayData.CarNumber, PlayData.myCoin, PlayData.myMoney, PlayData.myCarData[2].CarLocked));
	}

	[Fact]
	public void TutorialStepsAndReward()
	{
		// Taps made out of the tutorial's order run first, yet the run still ends on the upgrade
		// screen with 80 cash.
		string s = Play.Fresh("tap startground", "tap garageground", "tap xuanright", "key escape", "tap upgradeground",
			"key escape", "tap rewardground", "tap updirground", "tap startupground", "tap rewardground", "show");
		Assert.Contains("no such object: rewardground", s);
		Assert.Contains("screens: carupgradeui(clone)\n  coindisplay: 0\n  moneydisplay: 80", s);
		Assert.Equal(1, PlayData.CarNumber);
		s = Play.Restart("tap startground", "tap garageground", "show");
		Assert.Contains("screens: garageui(clone)\n", s);
		Assert.Equal((1, 80f), (PlayData.isFirstBuy, PlayData.myMoney));
	}

	[Fact]
	public void UpgradePartsToMax()
	{
		// The upgrades leave 5 of the 80 cash, less than the next 55 step, so the cash store
		// opens.
		string s = AfterTutorial("tap proceedground", "tap chilunground1", "tap proceedground", "tap proceedground", "tap proceedground", "show");
		Assert.Contains("carupgradeui(clone) storemoneyui(clone)\n  coindisplay: 0\n  moneydisplay: 5", s);
		Assert.Contains("chiluntime: 2\n  chiluncoin: 55", s);
		Platform.billingPaid = true;
		s = Play.Do("tap money1ground", "key escape", "tap proceedground", "tap proceedground", "tap proceedground", "tap proceedground", "show");
		Assert.Contains("moneydisplay: 260", s);
		Assert.Contains("chiluntime: 5\n  luntaitime", s);
		Assert.Equal("shengji_max", Engine.Find("chilunground1").guiTexture.texture.name);
		Assert.Contains("screens: garageui(clone)\n  coindisplay: 0\n  moneydisplay: 260", Play.Do("tap greatground", "show"));
		Play.Restart();
		Assert.Equal((1, 5, 260f), (PlayData.myCarData[1].YinQingLevel, PlayData.myCarData[1].ChiLunLevel, PlayData.myMoney));
	}

	[Fact]
	public void StoresBillUnpaidThenPaid()
	{
		string s = AfterTutorial("tap return", "tap coinkuang", "tap coin1ground", "show");
		Assert.Contains("coins 0, cash 80", s);
		Platform.billingPaid = true;
		s = Play.Do("tap coin1ground", "tap doneground", "tap moneykuang", "tap money2ground", "key escape", "show");
		Assert.Contains("screens: garageui(clone)\n  coindisplay: 5000\n  moneydisplay: 1380", s);
		Play.Restart();
		// The coins come from coin1 (5000) and the cash is 80 + 1300 = 1380.
		Assert.Equal((5000f, 1380f, 1, 1), (PlayData.myCoin, PlayData.myMoney, PlayData.FirstCash, PlayerPrefs.GetInt("AdFree")));
	}

	[Fact]
	public void SaleRotatesAndChargesSalePrice()
	{
		string s = AfterTutorial("tap return", "tap return", "tap returnground", "tap doneground", "tap saleground", "show");
		Assert.Contains("selectedwords: 300\n  selectedsalewords: ____ 150", s);
		// A day later (CountSaleTime 24 h), car 5 is on sale instead.
		PlayerPrefs.SetString("startSaleTime", (DateTime.Now.Ticks / 10000 - 25 * 3600 * 1000).ToString());
		s = Play.Restart("tap saleground", "show", "tap selectedground", "show");
		Assert.Contains("selectedwords: 450\n  selectedsalewords: ____220", s);
		Assert.Contains("garageui(clone) storemoneyui(clone)", s);
		Platform.billingPaid = true;
		Play.Do("tap money1ground", "tap doneground", "tap selectedground");
		Play.Restart();
		// money1 must add 500, since 80 + 500 - 220 (the sale price, not 450) = 360.
		Assert.Equal((360f, 1), (PlayData.myMoney, PlayData.myCarData[5].CarLocked));
		// With both sale cars owned the badge hides with its button.
		PlayerPrefs.SetInt("CarLocked3", 1);
		Assert.Contains("no such object: saleground", Play.Restart("tap saleground"));
	}
}
