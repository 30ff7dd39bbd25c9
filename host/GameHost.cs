/*
 * Runs the game headless: Start fixes the screen, memory and prefs file, builds every prefab with
 * AssetMode on, registers the menu, loading and race scene builders, loads "Play" and runs the
 * launch wait. Program then passes each input line to Do, which splits it and lets Command drive
 * Input, contacts or GUI before stepping frames. Print sends lines to the console and, only while
 * Do runs, into the buffer Do returns. Start must come before the first Do.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;

// Does the engine's part: builds the prefabs and scenes, runs the frames, turns typed lines into input.
public static class GameHost
{
	public class Options
	{
		public int Width = 800, Height = 480, Memory = 1024;
		public bool Tuning;
		public string Prefs = "game.prefs";
	}

	public static Options options = new Options();
	public static bool Quit;
	/// <summary>
	/// Null outside Do, so lines printed during Start reach only the console.
	/// </summary>
	static StringBuilder output;
	/// <summary>
	/// Exception texts already printed; emptied at Start and at each Do, so a repeated error shows
	/// once per command.
	/// </summary>
	static HashSet<string> errors = new HashSet<string>();

	public static void Start(Options o)
	{
		options = o;
		Quit = false;
		errors.Clear();
		Engine.Reset();
		Engine.Log = Print;
		Screen.width = o.Width;
		Screen.height = o.Height;
		SystemInfo.systemMemorySize = o.Memory;
		PlayerPrefs.FilePath = o.Prefs;
		Build.Reset();
		Engine.AssetMode = true;
		Screens.Build();
		CarPrefabs.Build();
		LevelPrefabs.Build();
		MenuScene.Terrain = Build.Obj("sence_show");
		Engine.AssetMode = false;
		Engine.RegisterScene("Play", MenuScene.Build);
		Engine.RegisterScene("Loading", RaceScenes.BuildLoading);
		// Eight race scenes: each world plain and with "Y", e.g. "JiDiSence" and "JiDiSenceY".
		foreach (string y in new[] { "", "Y" })
			foreach (string s in new[] { "HuangMoSence", "JiDiSence", "ZhanZhengSence", "CaoYuanSence" })
			{
				// Declared inside the loop, so each lambda keeps its own scene name.
				string name = s + y;
				Engine.RegisterScene(name, () => RaceScenes.Build(name));
			}
		Engine.LoadSceneNow("Play");
		Run(Platform.lanuchWaitTime + 1);
	}

	// Engine.Log too: an exception the engine caught in a script is cut to its message and top frames,
	// and printed once per command.
	static void Print(string s)
	{
		if (s.StartsWith("Exception in "))
		{
			// Keeps the first line plus up to three stack lines that are not reflection frames.
			string[] l = s.Split('\n').Select(x => x.TrimEnd('\r')).ToArray();
			s = string.Join("\n", l.Take(1).Concat(l.Skip(1).Where(x => !x.Contains(" System.Reflection.") && !x.Contains("InvokeStub_")).Take(3)));
			// HashSet.Add is false for a text already seen, which is then dropped.
			if (!errors.Add(s)) return;
		}
		output?.AppendLine(s);
		Console.WriteLine(s);
	}

	// One frame; an exception outside the scripts' calls (e.g. a scene build) is printed too.
	static void Step()
	{
		try { Engine.Step(); }
		catch (Exception e) { Print("Exception in frame: " + e); }
	}

	static void Run(float seconds)
	{
		// Steps until the frame times add up to seconds; the 0.001 margin stops float rounding
		// from adding one extra frame.
		for (float t = 0; t < seconds - 0.001f; t += Engine.FrameTime) Step();
	}

	// Runs one command line; returns what was printed meanwhile.
	public static string Do(string line)
	{
		output = new StringBuilder();
		errors.Clear();
		// Words split on spaces; the first, lowercased, is the command. A blank line runs nothing
		// and returns an empty string.
		string[] a = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (a.Length > 0)
			Command(a[0].ToLower(), a.Skip(1).ToArray());
		// The game quitting by itself ends the input loop too.
		if (Application.Quitted) Quit = true;
		string s = output.ToString();
		output = null;
		return s;
	}

	static void Command(string cmd, string[] a)
	{
		string arg = string.Join(" ", a);
		switch (cmd)
		{
			case "tap":
			case "hold":
				// Needs exactly one word, so a name with spaces reports "no such object".
				GameObject go = a.Length == 1 ? Engine.Find(arg) : null;
				if (go == null) { Print("no such object: " + arg); return; }
				GUITexture gt = go.guiTexture;
				// An object with no GUITexture of its own is pressed through a ClickButton below
				// it.
				if (gt == null && go.GetComponentInChildren<ClickButton>() != null) gt = go.GetComponentInChildren<ClickButton>().guiTexture;
				if (gt == null) { Print(arg + " is not a button"); return; }
				Rect r = gt.GetScreenRect();
				Vector3 p = new Vector3(r.x + r.width / 2, r.y + r.height / 2, 0);
				Input.SetMouse(p, true);
				Step();
				// A tap is down for one frame and then up; a hold leaves the mouse down until
				// "release".
				if (cmd == "tap")
				{
					Input.SetMouse(p, false);
					Step();
					Run(0.5f);
				}
				else Run(0.1f);
				// Still pressed, but flagged, since a rect outside the screen cannot be hit by a
				// real touch.
				bool off = p.x < 0 || p.y < 0 || p.x > Screen.width || p.y > Screen.height;
				Print($"{cmd} {arg}: ok{(off ? " (off screen)" : "")}");
				return;
			case "release":
				Input.SetMouse(Input.mousePosition, false);
				Step();
				Run(0.1f);
				Print("release: ok");
				return;
			case "drag":
				// Words that are not numbers become NaN, so any of them gives the usage message.
				float[] v = a.Select(x => Num(x, out float f) ? f : float.NaN).ToArray();
				if (v.Length != 4 || v.Any(float.IsNaN)) { Print("usage: drag X1 Y1 X2 Y2"); return; }
				// Eleven held positions from start to end (i/10 of the way, 0 to 10), one frame
				// each, then release at the end point.
				for (int i = 0; i <= 10; i++)
				{
					Input.SetMouse(new Vector3(v[0] + (v[2] - v[0]) * i / 10, v[1] + (v[3] - v[1]) * i / 10, 0), true);
					Step();
				}
				Input.SetMouse(new Vector3(v[2], v[3], 0), false);
				Step();
				Run(0.5f);
				Print($"drag {arg}: ok");
				return;
			case "key":
				// Only escape, sent as a key-up.
				if (arg.ToLower() != "escape") { Print("unknown key: " + arg + " (only escape)"); return; }
				Input.KeyUp(KeyCode.Escape);
				Step();
				Run(0.5f);
				Print("key escape: ok");
				return;
			case "wait":
				if (!Num(arg, out float sec)) { Print("usage: wait SECONDS"); return; }
				Run(sec);
				Print($"wait {arg}: ok");
				return;
			case "hit":
			case "leave":
				// The car whose name CarController stored, lowercased; the last match is the
				// newest, e.g. after a reset.
				GameObject car = Engine.AllObjects.LastOrDefault(o => o.name.ToLower() == CarData.CarName);
				// A physics contact needs a collider: the level's star, not the play screen's star counter.
				GameObject obj = Engine.AllObjects.LastOrDefault(o => o.activeInHierarchy && o.name.ToLower() == arg.ToLower()
					&& o.GetComponent<Collider>() != null) ?? Engine.Find(arg);
				if (car == null) { Print("no car"); return; }
				if (obj == null) { Print("no such object: " + arg); return; }
				if (cmd == "hit") Engine.BeginContact(car, obj);
				else Engine.EndContact(car, obj);
				Step();
				Run(0.5f);
				Print($"{cmd}: {car.name} - {obj.name}");
				return;
			case "gui":
				if (a.Length == 0) { Print("usage: gui LABEL [TEXT]"); return; }
				if (a.Length > 1) GUI.Type(a[0], string.Join(" ", a.Skip(1)));
				else GUI.Press(a[0]);
				Run(0.2f);
				Print($"gui {arg}: ok");
				return;
			case "show":
				Print(Show());
				return;
			case "quit":
				Quit = true;
				return;
			default:
				Print("unknown command: " + cmd + " (tap, hold, release, drag, key, wait, hit, leave, gui, show, quit)");
				return;
		}
	}

	static bool Num(string s, out float f)
	{
		return float.TryParse(s, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out f);
	}

	// The screen: scene, open screens (active screen prefab copies), visible GUITexts, the player's data.
	public static string Show()
	{
		StringBuilder s = new StringBuilder();
		// Live screens are copies named after their prefab, e.g. "PlayUI" becomes "playui(clone)".
		HashSet<string> screens = new HashSet<string>(Screens.Prefabs.Keys.Select(k => k.ToLower() + "(clone)"));
		s.AppendLine("scene: " + Application.loadedLevelName);
		s.AppendLine("screens: " + string.Join(" ", Engine.AllObjects.Where(o => o.activeInHierarchy
			&& screens.Contains(o.name.ToLower())).Select(o => o.name.ToLower())));
		foreach (GameObject o in Engine.AllObjects)
		{
			GUIText t = o.GetComponent<GUIText>();
			if (t != null && t.enabled && o.activeInHierarchy) s.AppendLine($"  {o.name}: {t.text}");
		}
		if (GUI.Drawn.Count > 0) s.AppendLine("gui: " + string.Join(" | ", GUI.Drawn));
		int n = PlayData.CarNumber;
		string car = PlayData.CarName[n].Substring(PlayData.CarName[n].LastIndexOf('/') + 1);
		s.Append($"coins {PlayData.myCoin}, cash {PlayData.myMoney}, car {n} {car}; open level / medals:");
		string[] worlds = { "desert", "polar", "battle", "grass" };
		for (int w = 0; w < 4; w++)
		{
			int medals = 0;
			// A level counts as a medal when its LevelAchieve entry is above 0, so "desert 3/2"
			// means LevelLock 3 and two medals.
			for (int l = 0; l < 16; l++) if (PlayData.LevelAchieve[w, l] > 0) medals++;
			s.Append($" {worlds[w]} {PlayData.LevelLock[w]}/{medals}");
		}
		return s.ToString();
	}
}
