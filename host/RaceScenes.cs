using UnityEngine;
using B = Build;

// The Loading scene and the race scenes (HuangMoSence … CaoYuanSence and their "Y" variants).
public static class RaceScenes
{
	public static void BuildLoading()
	{
		B.Add<LoadingTo>(B.Obj("loading"));
	}

	// sceneName like "JiDiSence" or "JiDiSenceY": Control's object is named after the world ("jidi").
	public static void Build(string sceneName)
	{
		string world = sceneName.Substring(0, sceneName.IndexOf("Sence")).ToLower();
		// Control's Awake reads FollowCamera.instance and Audio.instance.
		GameObject cam = B.Obj("maincamera");
		B.Add<Camera>(cam);
		B.Add<FollowCamera>(cam);
		Screens.AddAudio();
		Screens.AddUIshowCT();
		CarPrefabs.AddCarShowCT();
		B.Add<FXManager>(B.Obj("fxmanager"));
		Control c = B.Add<Control>(B.Obj(world));
		c.LevelPrefab = (GameObject[])LevelPrefabs.Of(world).Clone();
		// Cargo by world: watermelons in desert and grassland, ice in the polar base, boxes at war.
		c.HuoWuPrefab = CarPrefabs.Cargo[world == "jidi" ? 2 : world == "zhanzheng" ? 1 : 0];
		c.ROCKET = CarPrefabs.Rocket;
		// The tuning screen needs Control.instance when Done is pressed.
		if (GameHost.options.Tuning) B.Add<TiaoZheng>(B.Obj("tiaozheng"));
	}
}
