using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The races, played through the host.
public class RaceTests
{
	static readonly string[] Tutorial = { "tap accground", "tap brakeground", "tap balancebackground", "tap mapground" };

	// A saved game past the first play with every level of the four worlds open, plus extra prefs lines.
	static string Saved(string extra, params string[] lines)
	{
		Play.Fresh();
		File.AppendAllText(Play.Prefs, "isFirstPlay\ti\t1\nrate\ti\t1\nchallenger\ti\t1\nLevelLock0\ti\t16\nLevelLock1\ti\t16\nLevelLock2\ti\t16\nLevelLock3\ti\t16\n" + extra);
		return Play.Restart(lines);
	}

	static readonly string[] Worlds = { "desert", "polar", "battle", "grass" };

	// Home, world select (swiped to the world), the level picker, Go.
	static string[] Go(int world, int level, params string[] then)
	{
		return new[] { "tap startground" }.Concat(Enumerable.Repeat("drag 600 240 100 240", world))
			.Concat(new[] { $"tap {Worlds[world]}body", "tap " + level, "tap goground", "wait 3" }).Concat(then).ToArray();
	}

	static GameObject Car => Engine.Find(CarData.CarName);
	static float[] Torques => Car.GetComponentsInChildren<WheelCollider>().Select(w => w.motorTorque).Distinct().ToArray();

	// Records the last force CarController set on the body (the stand-in keeps it for one frame only).
	class Rec : MonoBehaviour
	{
		public Vector3 f;
		void LateUpdate() { if (rigidbody.lastForce != Vector3.zero) f = rigidbody.lastForce; }
	}

	[Fact]
	public void LoadLevelWiresItAndTheFirstPlayTutorialHoldsTheCar()
	{
		string s = Play.Fresh(Go(0, 1, "show", "hold acc"));
		Assert.Contains("scene: HuangMoSence", s);
		Assert.Contains("screens: playui(clone) playdisplayui(clone) tcui(clone)", s);
		Assert.True(CarData.isPause && CarData.notMove && !CarData.isAcc);
		Assert.Equal(new[] { 0f }, Torques);
		Assert.Equal(1, PlayData.LevelHasIn[0, 0]);
		Assert.NotNull(Engine.Find("zhadan").GetComponent<ZhaDan>());
		Assert.NotNull(Engine.Find("jiansudai").GetComponent<MeshCollider>());
		Play.Do(Tutorial);
		Assert.True(!CarData.isPause && !CarData.notMove && PlayData.isFirstPlay == 1);
		// On the polar map (scene 3) a wheel with no dust system still loads its tuning.
		Saved("");
		foreach (WheelController w in CarPrefabs.Cars[1].GetComponentsInChildren<WheelController>()) w.chentu = null;
		Play.Do(Go(1, 1));
		string[] row = ((TextAsset)Resources.Load("CarData/army_truck")).text.Split(';')[0].Split(',');
		Assert.Equal(new[] { float.Parse(row[6]) }, Car.GetComponentsInChildren<WheelCollider>().Select(w => w.forwardFriction.stiffness).Distinct());
	}

	// The car Control spawns takes top speed from its engine level's row of its data file,
	// the drive torques from its gears level's row and the pitch torque from its tyres level's row.
	[Fact]
	public void HoldingTheButtonsSetsTheCarsTorquesAndRunsTheTimer()
	{
		Saved("YinQingLevel1\ti\t2\nChiLunLevel1\ti\t3\nLunTaiLevel1\ti\t4\n", Go(0, 2, "hold acc", "wait 1"));
		string[][] rows = ((TextAsset)Resources.Load("CarData/army_truck")).text.Split(';').Select(r => r.Split(',')).ToArray();
		Assert.Equal(float.Parse(rows[2][2]), Car.GetComponent<CarController>().mMaxVelocity);
		Assert.Equal(new[] { float.Parse(rows[3][3]) }, Torques);
		Assert.True(CarData.isAcc && CarData.isStart && CarData.AllTime > 0.9f);
		Assert.True(Audio.instance.CAR_MOVE.audio.isPlaying);
		Play.Do("release", "hold back");
		Assert.Equal(new[] { -float.Parse(rows[3][4]) }, Torques);
		Play.Do("release", "hold pitchup");
		Assert.True(Car.rigidbody.lastTorque.x < 0);
		// One or two fixed steps run in a frame.
		Assert.Contains(System.Math.Round(Car.rigidbody.lastTorque.magnitude / float.Parse(rows[4][5]), 3), new[] { 1.0, 2.0 });
		Play.Do("release", "hold pitchdown");
		Assert.True(Car.rigidbody.lastTorque.x > 0);
	}

	[Fact]
	public void NoDriveWhileNotMove()
	{
		Saved("", Go(0, 2, "hold acc"));
		CarData.notMove = true;
		Play.Do("wait 0.2");
		Assert.True(CarData.isAcc);
		Assert.Equal(new[] { 0f }, Torques);
	}

	[Fact]
	public void BackPausesAndThePauseMenuWorks()
	{
		Saved("", Go(1, 1));
		string s = Play.Do("key escape", "show", "hold acc");
		Assert.Contains("pauseui(clone)", s);
		Assert.True(CarData.isPause && Time.timeScale == 0 && !CarData.isAcc);
		Assert.Equal(new[] { 0f }, Torques);
		Play.Do("release", "tap resumeground");
		Assert.True(!CarData.isPause && Time.timeScale == 1);
		Assert.Contains("shezhiui(clone)", Play.Do("tap stop", "tap shezhiground", "show"));
		Assert.Contains("scene: Play", Play.Do("tap okground", "tap exitground", "wait 3", "show"));
	}

	[Fact]
	public void ResetRespawnsTheCarAndPutsTheLevelBackAndEveryFourthAsksAnAd()
	{
		Saved("", "key escape");   // closes the launch ad
		Play.Do(Go(2, 2, "hold acc", "wait 1", "hit youtong", "hit star"));
		GameObject car = Car;
		Assert.False(Engine.Find("youtong").rigidbody.isKinematic);
		string s = Play.Do("tap reset", "wait 1.2");
		Assert.True(car == null && Car.transform.position == new Vector3(0, 1, 0) && !CarData.notMove);
		Assert.True(Engine.Find("youtong").rigidbody.isKinematic && Engine.Find("star").GetComponent<MeshRenderer>().enabled);
		Assert.Equal("00:00:00", Engine.Find("time").guiText.text);
		s += Play.Do("tap reset", "wait 1.2", "tap reset", "wait 1.2");
		Assert.DoesNotContain("overScreenShowView", s);
		Assert.Contains("overScreenShowView", Play.Do("tap reset"));
	}

	[Fact]
	public void StarsNitroAndCargoAreCounted()
	{
		Saved("", Go(0, 14, "hold acc", "hit star", "hit star", "hit star2", "hit nitro"));
		Assert.Equal(2, CarData.StarCount);
		Assert.True(CarData.NitroCount == 1 && CarData.isNitro);
		Play.Do("wait 2");
		Assert.True(CarData.NitroCount == 0 && !CarData.isNitro);
		// A cargo level swaps the chosen HEXAWHEEL for the cargo truck and loads three cargo.
		Saved("CarLocked3\ti\t1\nCarNumber\ti\t3\n", Go(3, 4));
		Assert.Equal("army_truck(clone)", CarData.CarName);
		Assert.Equal(3, Engine.AllObjects.Count(o => o.name == "xigua(Clone)"));
		string s = Play.Do("hold acc", "hit xigua(clone)", "hit xigua(clone)", "leave xigua(clone)", "show");
		Assert.Contains("count: 1", s);
	}

	[Fact]
	public void HazardsBlowUpThrowPullAndTakeTheCar()
	{
		Saved("", Go(3, 2, "hold acc"));
		Rec rec = Car.AddComponent<Rec>();
		Play.Do("hit tantiaoban_super");
		Assert.Equal(new Vector3(0, Car.rigidbody.mass * 12, 0), rec.f);
		Play.Do("leave tantiaoban_super", "hit tantiaoban_mini");
		Assert.Equal(Car.rigidbody.mass * 4.8f, rec.f.y, 2);
		Play.Do("hit qizhongji", "hit qizhongjimove");
		Assert.True(rec.f.x > 0 && CarData.isQiZhongJiMove);
		Play.Do("hit pengzhuangqi", "hit fubinglu");
		Assert.True(!CarData.isQiZhongJi && Engine.Find("fubinglu").rigidbody != null);
		// The bomb: lose screen, and the finish no longer counts without wheels.
		string s = Play.Do("hit zhadan", "wait 2", "hit finaldoor", "show");
		Assert.Contains("loseui(clone)", s);
		Assert.DoesNotContain("resultui", s);
		Assert.Contains("loseui(clone)", Play.Do("tap restartground", "wait 1.2", "hit dingban", "wait 2", "show"));
		// The quicksand brakes the wheels.
		Play.Do("tap restartground", "wait 1.2", "hit liusha");
		Assert.Equal(new[] { 50f }, Car.GetComponentsInChildren<WheelCollider>().Select(w => w.brakeTorque).Distinct());
		Assert.Contains("loseui(clone)", Play.Do("wait 4", "show"));
		Play.Do("tap restartground", "wait 1.2", "hit xuanya");
		Assert.Null(Car);
	}

	// A rocket (no parent) touching the quicksand, a star or a bomb, or the barrel falling on a collider
	// with no rigidbody, is no car and throws nothing.
	[Fact]
	public void RocketsAndAFallingBarrelAreNoCar()
	{
		Saved("");
		Play.Restart(new GameHost.Options { Width = 1024 }, Go(2, 2, "wait 6"));   // rockets fall on the war map of a large screen
		GameObject rocket = Engine.AllObjects.Last(o => o.name == "rocket(Clone)");
		string log = "";
		Engine.Log = s => log += s;
		foreach (string n in new[] { "liusha", "star", "zhadan" })
			Engine.BeginContact(rocket, Engine.Find(n));
		Engine.BeginContact(Engine.Find("youtong"), Engine.Find("jiansudai"));
		Play.Do("wait 0.1");
		Assert.DoesNotContain("Exception", log);
		Assert.True(Engine.Find("star").GetComponent<Collider>().enabled && !CarData.isBaoZha && !CarData.isLiuSha);
	}

	[Fact]
	public void FinishGradesPaysAndSavesProgress()
	{
		Play.Fresh(Go(0, 1, Tutorial));
		string s = Play.Do("hold acc", "wait 20", "hit finaldoor", "wait 3", "show");
		Assert.Contains("finalcoin: 270", s);   // gold on a first win: 45 + 90 + 135
		Assert.Contains("rateui(clone)", s);
		Assert.True(PlayData.LevelAchieve[0, 0] == 3 && PlayData.LevelLock[0] == 2);
		// The same grade again pays a tenth of each.
		s = Play.Do("tap noground", "tap resultrestartground", "wait 1.2", "hold acc", "wait 5", "hit finaldoor", "wait 3", "show");
		Assert.Contains("finalcoin: 26", s);   // 4 + 9 + 13
		Assert.Contains("scene: HuangMoSence", Play.Do("tap nextground", "wait 1", "show"));
		Assert.Equal(2, PlayData.GuanQiaNumber);
		Assert.Contains("coins 296, cash 0, car 1 army_truck; open level / medals: desert 2/1", Play.Restart("show"));
	}

	// A first win of level 16 (once out of range in resultCount) unlocks nothing past 16 and Next opens the next world.
	[Fact]
	public void Level16StarWinGoesOnToTheNextWorld()
	{
		string s = Saved("", Go(2, 16, "hit star3", "hit finaldoor", "wait 3", "show"));
		Assert.Contains("finalcoin: 280", s);   // one star: copper
		Assert.True(PlayData.LevelAchieve[2, 15] == 1 && PlayData.LevelLock[2] == 16);
		Assert.Contains("scene: CaoYuanSence", Play.Do("tap nextground", "wait 4", "show"));
		Assert.Equal(1, PlayData.GuanQiaNumber);
		// A cargo level graded by cargo: none delivered is a loss.
		Assert.Contains("jiesuan_win: lose", Saved("", Go(1, 8, "hit finaldoor", "wait 3", "show")));
	}

	[Fact]
	public void RatePromptBlocksTheResultUntilAnswered()
	{
		Play.Fresh(Go(0, 1, Tutorial));
		Play.Do("hit finaldoor", "wait 3", "tap resultexitground");
		Assert.Equal("HuangMoSence", Application.loadedLevelName);
		Assert.Contains("Platform.rate", Play.Do("tap yesground"));
		Assert.Contains("scene: Play", Play.Do("tap resultexitground", "wait 3", "show"));
	}

	[Fact]
	public void TuningDoneReloadsTheLevelWithTheTypedValues()
	{
		Saved("");
		Play.Restart(new GameHost.Options { Tuning = true }, Go(0, 3));
		Play.Do("gui FrontTorque 999", "gui Mass 2500", "gui WheelFriction 3", "gui CarChoose 4", "gui Done", "hold acc", "wait 0.5");
		Assert.True(CarData.F150_FRONT_TORQUE == 999 && CarData.LUHUWEISHI_MASS == 2500 && CarData.isTiaoZhengEnd);
		Assert.Equal(3, PlayData.GuanQiaNumber);
		// The typed car number is the car spawned, and its wheels keep the typed friction.
		Assert.Equal("f150(clone)", CarData.CarName);
		Assert.Equal(new[] { 999f }, Torques);
		Assert.Equal(2500, Car.rigidbody.mass);
		Assert.Equal(new[] { 3f }, Car.GetComponentsInChildren<WheelCollider>().Select(w => w.forwardFriction.stiffness).Distinct());
	}
}
