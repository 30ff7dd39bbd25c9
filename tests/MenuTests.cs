/*
 * Drives the menus end to end. Each test starts a new install with Play.Fresh, then sets PlayData
 * or PlayerPrefs directly when it needs a given state. It then feeds tap, drag, key and wait lines
 * through Play.Do and checks three things: the text the "show" line returns, objects found with
 * Engine.Find, and saved prefs. The game's statics are shared, so the tests run one at a time, and
 * each Play.Restart puts those statics back to their start values.
 */
using System;
using UnityEngine;
using Xunit;

// The menus, played through the host.
public class MenuTests
{
	/// <summary>
	/// True when the named object's GUI texture is drawn. Engine.Find returns null for a missing
	/// name, so a wrong name fails the test with an exception rather than returning false.
	/// </summary>
	static bool On(string name) { return Engine.Find(name).guiTexture.enabled; }

	[Fact]
	public void StartOpensHomeWithShowroomCarAndMusic()
	{
		string s = Play.Fresh("show");
		Assert.Contains("screens: shouyeui(clone)", s);
		Assert.Contains("car 1 army_truck; open level / medals: desert 1/0 polar 0/0", s);
		Assert.NotNull(Engine.Find("army_truck(clone)"));
		Assert.True(Audio.instance.SHOW_UI_BGM.audio.isPlaying);
		Assert.Equal(1, PlayData.loadingCount);
	}

	[Fact]
	public void HomeSaleCountdownMoreGamesAndBack()
	{
		Play.Fresh();
		// Ticks / 10000 is milliseconds, and 3723000 ms is 1 h 2 min 3 s. So 24:00:00 − 1:02:03
		// leaves 22:57:57, and the assert checks only the prefix so the last seconds digit may
		// tick during the wait.
		PlayData.startSaleTime = DateTime.Now.Ticks / 10000 - 3723000;   // 1:02:03 into the 24 h sale
		Assert.Contains("salewords: 22:57:5", Play.Do("wait 0.1", "show"));
		// Back home after the first load: the red dot shows and the daily wheel opens by itself.
		Assert.Contains("wheelui(clone)", Play.Do("tap startground", "tap returnground", "show"));
		// Closing the wheel leaves the home screen with the red dot on more games.
		Play.Do("tap doneground");
		Assert.NotNull(Engine.Find("morered"));
		// Opening more games clears the dot and saves moreGame as 1, so leaving and coming back
		// home keeps it off.
		Play.Do("tap moreground", "tap startground", "tap returnground");
		Assert.Null(Engine.Find("morered"));
		Assert.Equal(1, PlayerPrefs.GetInt("moreGame"));
		// The first Back only closes the launch ad.
		Assert.Contains("screens: shouyeui(clone) exitui(clone)", Play.Do("key escape", "key escape", "show"));
	}

	[Fact]
	public void ExitPromptNoMoreGamesYes()
	{
		// The second Back opens the exit prompt. The "no more games" button calls the platform's
		// more-games page, and "no" closes the prompt back to the bare home screen.
		string s = Play.Fresh("key escape", "key escape", "tap nomoregameground", "tap nonoground", "show");
		Assert.Contains("Platform.showMoreGame", s);
		Assert.Contains("screens: shouyeui(clone)\n", s);
		Assert.False(ShouYeUI.instance.canTouch);
		// From a reopened exit prompt, "yes" quits the application.
		Assert.Contains("Application.Quit()", Play.Do("key escape", "tap noyesground"));
	}

	[Fact]
	public void SettingsStepBarsVolumeNotificationsSaved()
	{
		// Both bars start at the default step 5. Two musicadd taps give music 7 and two soundsub
		// taps give sound 3, while yesground turns notifications off.
		string s = Play.Fresh("tap shezhiground", "tap musicadd", "tap musicadd", "tap soundsub", "tap soundsub",
			"tap yesground", "show");
		Assert.Contains("yesword: No", s);
		Assert.True(On("music7") && !On("music8") && On("sound3") && !On("sound4"));
		// The music volume is the step over MaxSound: 7 / 10 = 0.7.
		Assert.Equal(0.7f, Audio.instance.SHOW_UI_BGM.audio.volume, 3);
		Assert.Equal(1, PlayerPrefs.GetInt("notification"));
		// The saved steps are checked only after Back has closed the settings screen.
		Play.Do("key escape");
		Assert.Equal(7f, PlayerPrefs.GetFloat("SettingMusic"));
		Assert.Equal(3f, PlayerPrefs.GetFloat("SettingSound"));
		// From the race pause menu (past the first-play tutorial).
		PlayData.isFirstPlay = 1;
		s = Play.Do("tap startground", "tap desertbody", "tap goground", "wait 3", "tap stop", "tap shezhiground",
			"tap musicsub", "tap okground", "show");
		// OK returns to the pause menu over the race display. One musicsub step takes the saved
		// music from 7 to 6.
		Assert.Contains("pauseui(clone) playdisplayui(clone)\n", s);
		Assert.Equal(6f, PlayerPrefs.GetFloat("SettingMusic"));
	}

	[Fact]
	public void CreditsAwardAppreciationOnce()
	{
		string s = Play.Fresh("tap shezhiground", "tap creditsground", "tap creditsreturn", "show");
		Assert.Contains("rewardwords: APPRECIATION", s);
		Assert.Equal(1, PlayerPrefs.GetInt("appreciation"));
		// Another credits visit shows no reward popup, because the appreciation badge is only
		// given once.
		s = Play.Do("tap laterground", "tap shezhiground", "tap creditsground", "tap creditsreturn", "show");
		Assert.Contains("screens: shouyeui(clone)\n", s);
	}

	[Fact]
	public void WheelFreeSpinPaidSpinTooLittleCash()
	{
		Play.Fresh();
		// The first spin is free and pays 2000 coins. The paid spin then takes the 200 cash,
		// leaving 0, and the third spin has too little cash, so it opens the cash store.
		PlayData.myMoney = 200;
		string s = Play.Do("tap rewardground", "tap zhizhenground", "wait 8", "show");
		Assert.Contains("rewardword: 2000 Gold", s);
		Assert.Equal(2000f, PlayerPrefs.GetFloat("myCoin"));
		s = Play.Do("tap playagainground", "wait 8", "show");
		Assert.Contains("rewardword: a Map", s);
		Assert.Equal(1, PlayerPrefs.GetInt("mapCount"));
		Assert.Equal(0f, PlayerPrefs.GetFloat("myMoney"));
		s = Play.Do("tap okground", "tap rewardground", "tap zhizhenground", "show");
		Assert.Contains("screens: shouyeui(clone) storemoneyui(clone)\n", s);
	}

	// WheelUI: the free spin's fixed bonus prize (day 3: 200 cash) must not carry over to a paid spin.
	[Fact]
	public void WheelPaidSpinAfterBonusDayThreeIsRandom()
	{
		Play.Fresh();
		// A bonus dated yesterday after 2 counted days makes today day three of a run.
		PlayerPrefs.SetString("bonusDate", DateTime.Now.Date.AddDays(-1).ToString("yyyy-MM-dd"));
		PlayerPrefs.SetInt("bonusDays", 2);
		// These are written to prefs and loaded by Play.Restart, so the game starts from them as
		// saved data.
		PlayerPrefs.SetFloat("myMoney", 200);
		Play.Restart("tap rewardground", "tap zhizhenground", "wait 8");
		// 200 saved cash plus the day-three prize of 200 gives 400. The paid spin then costs 200
		// and adds no cash, leaving 200.
		Assert.Equal(400f, PlayData.myMoney);
		Play.Do("tap playagainground", "wait 8");
		Assert.Equal(200f, PlayData.myMoney);
	}

	[Fact]
	public void RewardPopupSeventhBadgeUnlocksCarZeroAndGarage()
	{
		Play.Fresh();
		// Six badges are already held, so the appreciation badge from the credits is the seventh.
		PlayData.luckyDog = PlayData.luckyGod = PlayData.graduation = PlayData.challenger = PlayData.winterfall = PlayData.peace = 1;
		PlayData.isFirstBuy = 1;
		Play.Do("tap shezhiground", "tap creditsground", "tap creditsreturn");
		Assert.Equal(1, PlayerPrefs.GetInt("CarLocked0"));
		string s = Play.Do("tap garageground", "show");
		Assert.Contains("screens: garageui(clone)", s);
		Assert.Contains("car 0 luhuweishi", s);
	}

	[Fact]
	public void WorldSelectCarouselLocksAndReturn()
	{
		Play.Fresh();
		// The counts show one less than the lock value: LevelLock 3 shows 2/16, 2 shows 1/16, and
		// an unset battle shows 0/16.
		PlayData.LevelLock[0] = 3;
		PlayData.LevelLock[1] = 2;
		PlayData.isFirstBuy = 1;
		string s = Play.Do("tap startground", "show");
		Assert.Contains("desertword: 2/16\n  polarword: 1/16\n  battleword: 0/16", s);
		Assert.True(!On("polarlock") && On("battlelock"));
		// Battle is locked: tapping it centred does nothing; polar, centred and open, opens.
		Assert.Contains("screens: zhutiui(clone)", Play.Do("drag 600 200 120 200", "drag 600 200 120 200", "tap battlebody", "show"));
		Assert.Contains("screens: polarui(clone)", Play.Do("drag 120 200 600 200", "tap polarbody", "show"));
		// The level strip moves −3.16 / 16 per open level: polar's LevelLock 2 gives about −0.395.
		Assert.Equal(2 * -3.16f / 16, Engine.Find("levels").transform.position.x, 3);
		Assert.Contains("screens: garageui(clone)", Play.Do("tap returnground", "tap garageground", "show"));
		Assert.Contains("screens: shouyeui(clone)", Play.Do("tap return", "tap returnground", "show"));
	}

	[Fact]
	public void LevelPickerCardsSelectGoAndGarage()
	{
		Play.Fresh();
		// Battle has levels 1–4 open, and level 1 holds a grade of 2.
		PlayData.LevelLock[2] = 4;
		PlayData.LevelAchieve[2, 0] = 2;
		PlayData.isFirstBuy = 1;
		Play.Do("tap startground", "drag 600 200 120 200", "drag 600 200 120 200", "tap battlebody");
		Assert.Equal(4 * -3.16f / 16, Engine.Find("levels").transform.position.x, 3);
		Transform c1 = Engine.Find("1").transform, c4 = Engine.Find("4").transform;
		// Card 1 shows its grade and no lock, card 4 (the newest open level) shows the selection
		// frame and no grade, and card 5 is locked.
		Assert.True(c1.Find("xuangrade").guiTexture.enabled && !c1.Find("xuanlockground").guiTexture.enabled);
		Assert.True(c4.Find("xuankuang").guiTexture.enabled && !c4.Find("xuangrade").guiTexture.enabled);
		Assert.True(Engine.Find("5").transform.Find("xuanlockground").guiTexture.enabled);
		Assert.Equal(4, PlayData.GuanQiaNumber);
		Assert.Contains("screens: battleui(clone)", Play.Do("tap garageground", "tap return", "show"));
		// Dragging the strip right brings card 3 under the tap.
		Play.Do("drag 100 50 300 50", "tap 3", "tap 5");   // the locked card 5 keeps level 3
		Assert.Equal(3, PlayData.GuanQiaNumber);
		Assert.Contains("scene: ZhanZhengSence", Play.Do("tap goground", "wait 3", "show"));
		Assert.NotNull(Engine.Find("gamesence3_3(clone)"));
	}

	[Fact]
	public void ShowroomOrbitStatsAndUpgradeShortcut()
	{
		Play.Fresh();
		PlayData.isFirstBuy = 1;
		Transform cam = Engine.Find("camerapivot").transform;
		// After the world is picked the showroom opens; the drag orbits the camera pivot and the
		// stats of car 1 are shown.
		string s = Play.Do("tap startground", "tap desertbody", "drag 200 200 400 250", "show");
		Assert.Contains("upgradeui(clone)", s);
		Assert.Contains("accelerationnumber: 25\n  manebilitynumber: 36\n  speednumber: 28\n  stabilitynumber: 54", s);
		float y = cam.eulerAngles.y;
		Assert.NotEqual(0f, y);
		Assert.Contains("screens: carupgradeui(clone)", Play.Do("tap upgradeground", "show"));
		Assert.Contains("screens: garageui(clone)", Play.Do("tap return", "drag 200 200 300 200", "show"));
		Assert.NotEqual(y, cam.eulerAngles.y);
	}
}
