using UnityEngine;
using B = Build;

// Scene "Play" (0): the showroom menu.
public static class MenuScene
{
	// The showroom terrain prefab that SenceShowCamera loads as "sence_show" (made in asset mode by GameHost).
	public static GameObject Terrain;

	public static void Build()
	{
		Screens.AddAudio();
		Screens.AddUIshowCT();
		CarPrefabs.AddCarShowCT();
		B.Add<BillManager>(B.Obj("billmanager"));
		GameObject pivot = B.Obj("camerapivot");
		B.Add<Camera>(B.Obj("camera", pivot));
		GameObject dixing = B.Obj("dixing", pivot);
		// Awake decides GlobalDefine.PhoneLevel; the terrain swap at launch needs "sence_show" only above -1.
		SenceShowCamera cam = B.Add<SenceShowCamera>(pivot);
		cam.dixing = dixing;
		if (GlobalDefine.PhoneLevel > -1) Resources.Register("sence_show", Terrain);
	}
}
