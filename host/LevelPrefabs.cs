using UnityEngine;
using B = Build;

// The 16 level prefabs of each world; each holds one of each level object the level scripts look for.
public static class LevelPrefabs
{
	// Control's map names, in the order of its level paths (gamesence1_ JiDi … gamesence4_ CaoYuan).
	public static readonly string[] Worlds = { "jidi", "huangmo", "zhanzheng", "caoyuan" };
	public static GameObject[][] Levels;
	static float x;

	public static void Build()
	{
		Levels = new GameObject[Worlds.Length][];
		for (int w = 0; w < Worlds.Length; w++)
		{
			Levels[w] = new GameObject[16];
			for (int n = 0; n < 16; n++) Levels[w][n] = Level("gamesence" + (w + 1) + "_" + (n + 1));
		}
	}

	public static GameObject[] Of(string world)
	{
		return Levels[System.Array.IndexOf(Worlds, world)];
	}

	static GameObject Level(string name)
	{
		GameObject root = B.Obj(name);
		x = 0;
		// The finish sits two levels below the root (FinalDoor looks for the result UI from its grandparent).
		B.Add<FinalDoor>(Part("finaldoor", Part("zhongdian", root, false, null), false, true));
		// Control adds StarControl and ZhaDan to "star" and "zhadan"; the other stars carry it already.
		Part("star", root, true, null);
		B.Add<StarControl>(Part("star2", root, true, null));
		B.Add<StarControl>(Part("star3", root, true, null));
		Part("zhadan", root, true, null);
		Part("jiansudai", root, true, null);
		Part("nitro", B.Add<NitroControl>(Part("nitrozu", root, false, null)).gameObject, true, null);
		foreach (string t in new[] { "tantiaoban_super", "tantiaoban_mini", "tantiaoban_4" })
			Clip(B.Add<tantiaoban>(Part(t, root, true, false)));
		GameObject crane = Part("qizhongji", root, true, true);
		Clip(B.Add<QiZhongJiControl>(crane));
		B.Add<QiZhongJiMove>(Part("qizhongjimove", crane, true, false));
		B.Add<pengzhuangqi>(Part("pengzhuangqi", crane, false, true));
		B.Add<LiuShaControl>(Part("liusha", root, true, false));
		Part("dingban", B.Add<SetDingBan>(Part("dingbanzu", root, false, null)).gameObject, true, false);
		B.Add<XuanYa>(Part("xuanya", root, false, true));
		B.Add<YinDaoCT>(Part("yindao", root, false, true));
		Part("fubinglu", B.Add<FubingluControl>(Part("fubingluzu", root, false, null)).gameObject, true, false);
		GameObject go = Part("youtong", root, true, false);
		B.Add<Rigidbody>(go).isKinematic = true;
		B.Add<YouTong>(go);
		go = Part("xiangzi", root, true, false);
		B.Add<Rigidbody>(go);
		B.Add<XiangZiReset>(go);
		go = Part("muban", root, true, false);
		B.Add<Rigidbody>(go).isKinematic = true;
		B.Add<mubanDisplay>(go);
		return root;
	}

	// A level object 5 units further along x; mesh adds a MeshRenderer, trigger (when given) a BoxCollider.
	static GameObject Part(string name, GameObject parent, bool mesh, bool? trigger)
	{
		GameObject go = B.Obj(name, parent);
		go.transform.position = new Vector3(x += 5, 0, 0);
		if (mesh) B.Add<MeshRenderer>(go);
		if (trigger != null) B.Add<BoxCollider>(go).isTrigger = trigger.Value;
		return go;
	}

	// The Animation clip the script plays by its object's name.
	static void Clip(Component c)
	{
		c.gameObject.AddComponent<Animation>().AddClip(new AnimationClip(), c.gameObject.name);
	}
}
