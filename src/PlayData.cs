using System;
using UnityEngine;

/// <summary>
/// One car's saved state: owned or not, and the level of each of its four parts.
/// </summary>
public class CarMessage
{
	public int CarLocked;      //1 = owned
	public int YinQingLevel, ChiLunLevel, BianSuLevel, LunTaiLevel;   //engine, gears, gearbox, tyres
	public int MaxLevel = 5;   //last row of the car's data files
}

/// <summary>
/// The player's progress and settings, kept with PlayerPrefs (one key per value, arrays as key + index).
/// init() loads everything; each save method persists its own value.
/// </summary>
public class PlayData
{
	//Cars, by CarNumber
	public static string[] CarName = { "Truck/luhuweishi", "Truck/army_truck", "Truck/hanmmer_H1", "Truck/HEXAWHEEL", "Truck/f150",
		"Truck/2008dkr", "Truck/montorsrally", "Truck/hammerHX", "Truck/peugeot", "Truck/wumonike", "Truck/AMG" };
	/// <summary>
	/// The three name arrays and myCarData share the CarNumber index, so each holds 11 entries in
	/// the same order.
	/// </summary>
	public static string[] CarRealName = { "luhuweishi", "army_truck", "hanmmer_H1", "HEXAWHEEL", "f150",
		"2008dkr", "montorsrally", "hammerHX", "peugeot", "wumonike", "AMG" };
	public static string[] CarDisplayName = { "Defender", "Army Truck", "Hummer H1", "Hexawheel", "F150",
		"DKR 2008", "Motors Rally", "Hummer HX", "Peugeot", "Unimog", "AMG" };
	/// <summary>
	/// Built at type load, before init; init then overwrites ownership and part levels from the
	/// prefs.
	/// </summary>
	public static CarMessage[] myCarData = newCars();
	public static int CarNumber = 1, beforeNumber = 1;

	//Money
	public static float myCoin, myMoney;
	public static bool UpdateData;

	//Levels: map 0 desert, 1 polar, 2 battle, 3 grass
	public static int[] LevelLock = { 1, 0, 0, 0 };
	/// <summary>
	/// Indexed [map, level - 1]: level 1 of the grass map is [3, 0].
	/// </summary>
	public static int[,] LevelAchieve = new int[4, 16];
	public static int[,] LevelHasIn = new int[4, 16];
	public static int GuanQiaNumber = 1;
	public static int LevelKey = 12;   //winning with LevelLock at this level opens the next map
	/// <summary>
	/// E.g. 20 is map 1, level 4.
	/// </summary>
	public static int[] MoveLevel = { 6, 10, 13, 20, 24, 28, 36, 41, 45, 52, 58 };   //cargo levels, map * 16 + level
	/// <summary>
	/// One entry per global level, 4 maps × 16; the index is globalLevel - 1.
	/// </summary>
	public static int[] levelMap = new int[64];
	public static int mapCount;

	//Scenes
	public static string GameSence = "Play";
	public static GameObject GameUI;

	//Settings
	public static float SettingMusic = 5, SettingSound = 5, MaxSound = 10;
	public static int notification;   //0 = on

	//Counters and flags
	public static int isFirstBuy, isFirstPlay, FirstCash, dailyBonus, moreGame, loadingCount, rate;
	public static int appreciation, luckyDog, luckyGod, graduation, challenger, winterfall, peace;
	public static int saleType, CountSaleTime = 24;
	public static long startSaleTime;
	public static int resetTime = 3, resultAdTime = 3, showAdTime = 3;
	public static float startFriction;
	public static bool FreeWheel, isRate;
	public static string RewardName;
	public const string APPRECIATION = "APPRECIATION", LUCKY_DOG = "LUCKY DOG", LUCKY_GOD = "LUCKY GOD",
		GRADUATION = "GRADUATION", WINTERFALL = "WINTERFALL", PEACE = "PEACE", CHALLENGER = "CHALLENGER";

	static CarMessage[] newCars()
	{
		CarMessage[] cars = new CarMessage[11];
		for (int i = 0; i < cars.Length; i++)
		{
			cars[i] = new CarMessage();
		}
		cars[1].CarLocked = 1;
		return cars;
	}

	public static void init()
	{
		beforeNumber = PlayerPrefs.GetInt("CarNumber", 1);
		for (int i = 0; i < myCarData.Length; i++)
		{
			// Defaults match newCars: only car 1 is owned.
			myCarData[i].CarLocked = PlayerPrefs.GetInt("CarLocked" + i, i == 1 ? 1 : 0);
			myCarData[i].YinQingLevel = PlayerPrefs.GetInt("YinQingLevel" + i, 0);
			myCarData[i].ChiLunLevel = PlayerPrefs.GetInt("ChiLunLevel" + i, 0);
			myCarData[i].BianSuLevel = PlayerPrefs.GetInt("BianSuLevel" + i, 0);
			myCarData[i].LunTaiLevel = PlayerPrefs.GetInt("LunTaiLevel" + i, 0);
		}
		//A car not owned stays shown (the lose screen's Sale opens the garage on it); the chosen car otherwise
		if (myCarData[CarNumber].CarLocked == 1) CarNumber = beforeNumber;
		myCoin = PlayerPrefs.GetFloat("myCoin", 0);
		myMoney = PlayerPrefs.GetFloat("myMoney", 0);
		for (int m = 0; m < 4; m++)
		{
			// Map 0 starts at 1 and the others at 0, as in the field's initializer.
			LevelLock[m] = PlayerPrefs.GetInt("LevelLock" + m, m == 0 ? 1 : 0);
			for (int l = 0; l < 16; l++)
			{
				LevelAchieve[m, l] = PlayerPrefs.GetInt("LevelAchieve" + m + "_" + l, 0);
				LevelHasIn[m, l] = PlayerPrefs.GetInt("LevelHasIn" + m + "_" + l, 0);
			}
		}
		for (int g = 0; g < levelMap.Length; g++)
		{
			levelMap[g] = PlayerPrefs.GetInt("levelMap" + g, 0);
		}
		mapCount = PlayerPrefs.GetInt("mapCount", 0);
		SettingMusic = PlayerPrefs.GetFloat("SettingMusic", 5);
		SettingSound = PlayerPrefs.GetFloat("SettingSound", 5);
		notification = PlayerPrefs.GetInt("notification", 0);
		isFirstBuy = PlayerPrefs.GetInt("isFirstBuy", 0);
		isFirstPlay = PlayerPrefs.GetInt("isFirstPlay", 0);
		FirstCash = PlayerPrefs.GetInt("FirstCash", 0);
		dailyBonus = PlayerPrefs.GetInt("dailyBonus", 0);
		moreGame = PlayerPrefs.GetInt("moreGame", 0);
		rate = PlayerPrefs.GetInt("rate", 0);
		appreciation = PlayerPrefs.GetInt("appreciation", 0);
		luckyDog = PlayerPrefs.GetInt("luckyDog", 0);
		luckyGod = PlayerPrefs.GetInt("luckyGod", 0);
		graduation = PlayerPrefs.GetInt("graduation", 0);
		challenger = PlayerPrefs.GetInt("challenger", 0);
		winterfall = PlayerPrefs.GetInt("winterfall", 0);
		peace = PlayerPrefs.GetInt("peace", 0);
		//The sale clock starts at the first run and is never restarted
		if (!PlayerPrefs.HasKey("startSaleTime"))
		{
			// Milliseconds of DateTime.Now (Ticks count 100 ns), stored as a string because the
			// value does not fit an int.
			PlayerPrefs.SetString("startSaleTime", (DateTime.Now.Ticks / 10000).ToString());
		}
		startSaleTime = long.Parse(PlayerPrefs.GetString("startSaleTime"));
		//Kept when a screen set it for the return to the menu; home screen otherwise
		if (GameUI == null && UIshowCT.instance != null)
		{
			GameUI = UIshowCT.instance.ShouYeUI;
		}
	}

	/// <summary>
	/// Counted in memory only: init does not load it and nothing here saves it.
	/// </summary>
	public static void setLoadingCount() { loadingCount++; }

	public static void saveCarNumber()
	{
		// beforeNumber follows, so the next init restores this car.
		beforeNumber = CarNumber;
		PlayerPrefs.SetInt("CarNumber", CarNumber);
	}

	public static void saveCarLocked() { saveCaiDanCar(CarNumber); }

	public static void saveCaiDanCar(int car)
	{
		// Ownership only; the car's part levels are left as they are.
		myCarData[car].CarLocked = 1;
		PlayerPrefs.SetInt("CarLocked" + car, 1);
	}

	public static void saveYinQingLevel() { PlayerPrefs.SetInt("YinQingLevel" + CarNumber, myCarData[CarNumber].YinQingLevel); }
	public static void saveChiLunLevel() { PlayerPrefs.SetInt("ChiLunLevel" + CarNumber, myCarData[CarNumber].ChiLunLevel); }
	public static void saveBianSuLevel() { PlayerPrefs.SetInt("BianSuLevel" + CarNumber, myCarData[CarNumber].BianSuLevel); }
	public static void saveLunTaiLevel() { PlayerPrefs.SetInt("LunTaiLevel" + CarNumber, myCarData[CarNumber].LunTaiLevel); }

	public static void saveCoin() { PlayerPrefs.SetFloat("myCoin", myCoin); }
	public static void saveMoney() { PlayerPrefs.SetFloat("myMoney", myMoney); }
	public static void saveMusic() { PlayerPrefs.SetFloat("SettingMusic", SettingMusic); }
	public static void saveSound() { PlayerPrefs.SetFloat("SettingSound", SettingSound); }
	public static void saveNotification() { PlayerPrefs.SetInt("notification", notification); }
	public static void saveDailyBonus() { PlayerPrefs.SetInt("dailyBonus", dailyBonus); }
	//The platform hides the ads; this only records the purchase
	public static void saveAdFree() { PlayerPrefs.SetInt("AdFree", 1); }

	//Each sets its flag to 1 and keeps it
	public static void saveFirstBuy() { PlayerPrefs.SetInt("isFirstBuy", isFirstBuy = 1); }
	public static void saveFirstCash() { PlayerPrefs.SetInt("FirstCash", FirstCash = 1); }
	public static void saveFirstPlay() { PlayerPrefs.SetInt("isFirstPlay", isFirstPlay = 1); }
	public static void saveMoreGame() { PlayerPrefs.SetInt("moreGame", moreGame = 1); }
	public static void saveRate() { PlayerPrefs.SetInt("rate", rate = 1); }
	public static void saveAppreciation() { PlayerPrefs.SetInt("appreciation", appreciation = 1); }
	public static void saveLuckyDog() { PlayerPrefs.SetInt("luckyDog", luckyDog = 1); }
	public static void saveLuckyGod() { PlayerPrefs.SetInt("luckyGod", luckyGod = 1); }
	public static void saveGraduation() { PlayerPrefs.SetInt("graduation", graduation = 1); }
	public static void saveChallenger() { PlayerPrefs.SetInt("challenger", challenger = 1); }
	public static void saveWinterfall() { PlayerPrefs.SetInt("winterfall", winterfall = 1); }
	public static void savePeace() { PlayerPrefs.SetInt("peace", peace = 1); }

	/// <summary>
	/// Pre-increment: the new count is both kept and saved, e.g. 2 becomes 3.
	/// </summary>
	public static void saveMapcount() { PlayerPrefs.SetInt("mapCount", ++mapCount); }
	public static void saveMapSub() { PlayerPrefs.SetInt("mapCount", --mapCount); }

	//globalLevel is 1-based: map * 16 + level
	public static void saveLevelMap(int globalLevel)
	{
		// Polar level 1 is globalLevel 17, entry 16; 0 or anything above 64 is out of range and
		// throws.
		levelMap[globalLevel - 1] = 1;
		PlayerPrefs.SetInt("levelMap" + (globalLevel - 1), 1);
	}

	//sceneIndex is Application.loadedLevel; SENCE_BASE is 6 for the Y scenes, so both give maps 0..3
	public static void saveLevelHasIn(int sceneIndex, int level)
	{
		// A scene outside the four maps gives a map outside 0..3, and the array access throws
		// before anything is saved.
		int map = sceneIndex - ApplicationLevel.SENCE_BASE;
		// level is 1-based: level 1 is column 0.
		LevelHasIn[map, level - 1] = 1;
		PlayerPrefs.SetInt("LevelHasIn" + map + "_" + (level - 1), 1);
	}

	public static void saveLevelLock(int sceneIndex, int value)
	{
		int map = sceneIndex - ApplicationLevel.SENCE_BASE;
		// The value is set as given, so it can also lower a map's progress.
		LevelLock[map] = value;
		PlayerPrefs.SetInt("LevelLock" + map, value);
	}

	//Keeps the best grade only
	public static void saveLevelAchieve(int sceneIndex, int level, int grade)
	{
		int map = sceneIndex - ApplicationLevel.SENCE_BASE;
		// A grade equal to or below the stored one writes nothing, e.g. 2 after 3 keeps 3.
		if (grade > LevelAchieve[map, level - 1])
		{
			LevelAchieve[map, level - 1] = grade;
			PlayerPrefs.SetInt("LevelAchieve" + map + "_" + (level - 1), grade);
		}
	}
}
