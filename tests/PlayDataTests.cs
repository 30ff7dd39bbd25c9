/*
 * Checks that PlayData's progress survives a round trip through PlayerPrefs. Values written by the
 * save methods come back after the in-memory copies are wiped and init runs, and an emptied prefs
 * store makes init fill in the values of a new install.
 */
using System;
using UnityEngine;
using Xunit;

// PlayData keeps the player's progress with PlayerPrefs.
public class PlayDataTests
{
	[Fact]
	public void SavedProgressIsFoundAgainByInit()
	{
		Play.Fresh();
		PlayData.CarNumber = 4;
		PlayData.saveCarLocked();
		PlayData.myCoin = 1234;
		PlayData.saveCoin();
		// The level is 1-based, so level 2 lands in index 1 of LevelAchieve.
		PlayData.saveLevelLock(3, 5);          // scene 3 (JiDi) is map 1
		PlayData.saveLevelAchieve(3, 2, 3);
		PlayData.SettingMusic = 8;
		PlayData.saveMusic();
		// Wiping the in-memory copies after saving means the asserts below can only pass if init
		// read the values back from prefs.
		PlayData.myCarData[4].CarLocked = 0;
		PlayData.myCoin = 0;
		PlayData.LevelLock[1] = 0;
		PlayData.LevelAchieve[1, 1] = 0;
		PlayData.SettingMusic = 0;
		PlayData.init();
		Assert.Equal(1, PlayData.myCarData[4].CarLocked);
		Assert.Equal(1234f, PlayData.myCoin);
		Assert.Equal(5, PlayData.LevelLock[1]);
		Assert.Equal(3, PlayData.LevelAchieve[1, 1]);
		Assert.Equal(8f, PlayData.SettingMusic);
	}

	[Fact]
	public void EmptyPrefsGiveFreshInstallValues()
	{
		Play.Fresh();
		// Each field gets a value other than its default, so every assert proves init overwrote
		// it.
		PlayData.beforeNumber = 5;
		PlayData.myCarData[5].CarLocked = 1;
		PlayData.LevelLock[0] = 9;
		PlayData.LevelAchieve[0, 0] = 3;
		PlayData.SettingMusic = PlayData.SettingSound = 0;
		PlayData.notification = 1;
		PlayData.GameUI = null;
		PlayerPrefs.DeleteAll();
		PlayData.init();
		Assert.True(PlayData.CarNumber == 1 && PlayData.beforeNumber == 1);
		// Of the 11 cars, only car 1 starts unlocked.
		for (int i = 0; i < 11; i++) Assert.Equal(i == 1 ? 1 : 0, PlayData.myCarData[i].CarLocked);
		Assert.Equal(new[] { 1, 0, 0, 0 }, PlayData.LevelLock);
		Assert.Equal(0, PlayData.LevelAchieve[0, 0]);
		Assert.Equal(5f, PlayData.SettingMusic);
		Assert.Equal(5f, PlayData.SettingSound);
		Assert.Equal(10f, PlayData.MaxSound);
		Assert.Equal(0, PlayData.notification);
		// startSaleTime becomes the current time in milliseconds, so it is at most 5 s old here.
		Assert.InRange(DateTime.Now.Ticks / 10000 - PlayData.startSaleTime, 0, 5000);
		Assert.True(PlayData.CountSaleTime > 0);
		Assert.Same(UIshowCT.instance.ShouYeUI, PlayData.GameUI);
		Assert.Equal("Truck/army_truck Truck/hanmmer_H1 Truck/f150",
			PlayData.CarName[1] + " " + PlayData.CarName[2] + " " + PlayData.CarName[4]);
	}
}
