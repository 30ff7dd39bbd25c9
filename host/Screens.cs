using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using B = Build;

// The screen prefabs of UIshowCT (menu and race), by UIshowCT field name, and the UIshowCT and Audio objects.
// A spec lists a screen's children: name = button, #name = GUIText, %name = GUITexture, !name = GUITexture
// with GUI_Scale, .name = plain object; name( … ) holds children.
public static class Screens
{
	public static Dictionary<string, GameObject> Prefabs;

	const string Display = ".display(!shuzhitiaoacceleration !shuzhitiaomanebility !shuzhitiaospeed !shuzhitiaostability"
		+ " !accelerationback !manebilityback !speedback !stabilityback %rwd #accelerationnumber #manebilitynumber"
		+ " #speednumber #stabilitynumber #carnameword)";
	const string Picker = "returnground garageground goground " + Display + " .strip(.levels)";

	public static void Build()
	{
		Prefabs = new Dictionary<string, GameObject>();
		S<ShouYeUI>("ShouYeUI", "moreground rewardground shezhiground startground .sale(saleground #salewords) .morered");
		Carousel(S<ZhuTiUI>("ZhuTiUI", "returnground garageground #desertword #polarword #battleword #grassword"
			+ " %polarlock %battlelock %grasslock .carousel"));
		Levels(S<DesertUI>("DesertUI", Picker));
		Levels(S<PolarUI>("PolarUI", Picker));
		Levels(S<BattleUI>("BattleUI", Picker));
		Levels(S<GrassUI>("GrassUI", Picker));
		GameObject g = S<GarageUI>("GarageUI", "coinkuang moneykuang okground selectedground upgradeground xuanlift"
			+ " xuanright return #coindisplay #moneydisplay #selectedwords #selectedsalewords .selectedcoin .selectedmoney"
			+ " .firstcar(%luckydog %luckygod %appreciation %graduation %challenger %winterfall %peace) " + Display);
		B.Add<FirstCarUI>(Child(g, "firstcar"));
		B.Add<CarMessageDisplay>(Child(g, "display"));
		S<GarageCar>("UpGradeUI", "upgradeground");
		string parts = "";
		foreach (string p in new[] { "biansu", "chilun", "luntai", "yinqing" })
			parts += $" {p}ground1 %{p}ground2 %{p}face %{p}coinback #{p}time #{p}coin";
		g = S<CarUpgradeUI>("CarUpgradeUI", "coinkuang .finish(finishground) greatground moneykuang .proceed(proceedground)"
			+ " return #coindisplay #moneydisplay " + Display + parts);
		B.Add<CarMessageDisplay>(Child(g, "display"));
		S<StoreCoinUI>("StoreCoinUI", "doneground coin1ground coin2ground coin3ground coin4ground coin5ground coin6ground");
		S<StoreMoneyUI>("StoreMoneyUI", "doneground money1ground money2ground money3ground money4ground money5ground money6ground");
		S<TCStoreUI>("TCStoreUI", ".tcgarage .tcupgrade .tcupdir(updirground) .tcstartup(startupground) .tcreward(rewardground)");
		string bars = "";
		for (int i = 1; i <= 10; i++) bars += $" %music{i} %sound{i}";
		S<SheZhiUI>("SheZhiUI", "creditsground okground yesground musicadd musicsub soundadd soundsub #yesword" + bars);
		S<CreditsUI>("CreditsUI", "creditsreturn");
		S<ExitUI>("ExitUI", ".show(yesground noground moregameground) .noshow(noyesground nonoground nomoregameground)");
		S<RateUI>("RateUI", "yesground noground");
		S<WheelUI>("WheelUI", "doneground zhizhenground .zhuanpanground");
		S<RewardWindowUI>("RewardWindow", "okground playagainground %rewardlittlecoin %rewardlingjian %rewardmuchmoney"
			+ " %rewardmap %rewardmuchcoin %rewardlittlemoney #rewardword");
		S<DailyRewardTwoUI>("DailyRewardTwo", "garageground laterground #rewardwords");
		S<GamingClickUI>("PlayUI", "acc back pitchup pitchdown reset stop map #mapcount .display(%huowu %star #count)");
		S<GamingPauseUI>("PauseUI", "exitground restartground resumeground shezhiground");
		S<GamingDisplayUI>("PlayDisplayUI", "#time");
		g = S<GamingResultUI>("ResultUI", "resultexitground resultrestartground .next(nextground) garageground #finaltime"
			+ " #finalcoin #jiesuan_win #nexttime #nexttimeword #unlocked .camera(.finalpai)");
		B.Add<Camera>(Child(g, "camera"));
		B.Add<MeshRenderer>(Child(g, "finalpai"));
		S<TCUI>("TCUI", ".tcaccelerate(accground) .tcbrake(brakeground) .tcbalanceback(balancebackground) .tcmap(mapground)"
			+ " .tcmove(moveground) .tcnitro(nitroground) .tcyindao(yindaoground)");
		S<LoseUI>("LoseUI", "saleground moneyground exitground mapground garageground restartground");
		S<MapUI>("MapUI", "getground noground");
		S<MapViewUI>("MapViewUI", "returnground");
		Prefabs["LoadingUI"] = B.Obj("LoadingUI");
	}

	// A screen prefab named after its UIshowCT field, with its script T on the root and the children of spec.
	static GameObject S<T>(string name, string spec) where T : Component
	{
		GameObject root = B.Obj(name);
		T script = B.Add<T>(root);
		if (script is BaseUILogic ui)
		{
			ui.cubePress = new AnimationClip();
			ui.cubeUnpress = new AnimationClip();
			ui.cubeBackPress = new AnimationClip();
			ui.cubeBackUnpress = new AnimationClip();
		}
		Stack<GameObject> parents = new Stack<GameObject>();
		parents.Push(root);
		GameObject last = root;
		foreach (string t in spec.Replace("(", " ( ").Replace(")", " ) ").Split(' ', System.StringSplitOptions.RemoveEmptyEntries))
		{
			if (t == "(") { parents.Push(last); continue; }
			if (t == ")") { parents.Pop(); continue; }
			string n = t.Substring(1);
			GameObject p = parents.Peek();
			switch (t[0])
			{
				case '#': last = B.Text(n, p); break;
				case '%': last = B.Tex(n, p); break;
				case '!': last = B.Tex(n, p); B.Add<GUI_Scale>(last); break;
				case '.': last = B.Obj(n, p); break;
				default: last = B.Button(t, p); break;
			}
		}
		Prefabs[name] = root;
		return root;
	}

	static GameObject Child(GameObject root, string name)
	{
		foreach (Transform t in root.GetComponentsInChildren<Transform>())
			if (t.name == name) return t.gameObject;
		return null;
	}

	// World carousel (ZhuTiCT): a card per world 0.6 screen widths apart, so the centred one is the world
	// ZhuTiCT selects; each card has a ZhuTiScale face and its world button mid-screen.
	static void Carousel(GameObject zhuti)
	{
		GameObject c = Child(zhuti, "carousel");
		B.Add<ZhuTiCT>(c);
		string[] worlds = { "desert", "polar", "battle", "grass" };
		for (int i = 0; i < 4; i++)
		{
			GameObject card = B.Obj(worlds[i], c);
			B.Add<ZhuTiScale>(B.Tex("face", card));
			B.Button(worlds[i] + "body", card).guiTexture.pixelInset = new Rect(200, 150, 200, 150);
			card.transform.position = new Vector3(0.6f * i, 0, 0);   // after the children, which keep their place
		}
	}

	// Level strip (GuanQiaUI on root/strip/levels): cards "1".."16" 0.2 screen widths apart in the bottom band
	// where the strip takes drags; the strip starts shifted so the open frontier card is at the left edge.
	static void Levels(GameObject picker)
	{
		GameObject strip = Child(picker, "levels");
		B.Add<GuanQiaUI>(strip);
		for (int i = 1; i <= 16; i++)
		{
			GameObject card = B.Obj(i.ToString(), strip);
			B.Button("xuanzhutiground", card).guiTexture.pixelInset = new Rect(20, 10, 120, 80);
			B.Tex("xuanlockground", card);
			B.Tex("xuangrade", card);
			B.Tex("xuankuang", card);
			card.transform.position = new Vector3(0.2f * i, 0, 0);
		}
	}

	// A live UIshowCT with every prefab field filled.
	public static GameObject AddUIshowCT()
	{
		GameObject go = B.Obj("UIshowCT");
		UIshowCT ct = B.Add<UIshowCT>(go);
		foreach (FieldInfo f in typeof(UIshowCT).GetFields())
			if (f.FieldType == typeof(GameObject)) f.SetValue(ct, Prefabs[f.Name]);
		return go;
	}

	// A live Audio: each GameObject field an object with an AudioSource, each AudioClip field a blank clip.
	public static GameObject AddAudio()
	{
		GameObject go = B.Obj("Audio");
		Audio a = B.Add<Audio>(go);
		foreach (FieldInfo f in typeof(Audio).GetFields())
		{
			if (f.FieldType == typeof(GameObject))
			{
				GameObject s = B.Obj(f.Name, go);
				B.Add<AudioSource>(s);
				f.SetValue(a, s);
			}
			else if (f.FieldType == typeof(AudioClip)) f.SetValue(a, new AudioClip());
		}
		return go;
	}
}
