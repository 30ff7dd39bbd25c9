using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

// Starts the host as a new process would (the game's statics as at start) and plays typed lines through it.
static class Play
{
	public static string Prefs;
	static List<(FieldInfo, object)> statics;

	// A new install: no saved data.
	public static string Fresh(params string[] lines)
	{
		Prefs = Path.Combine(Path.GetTempPath(), "test-" + Guid.NewGuid().ToString("N") + ".prefs");
		return Restart(lines);
	}

	// The same saved data, a new run of the host.
	public static string Restart(params string[] lines)
	{
		return Restart(new GameHost.Options(), lines);
	}

	public static string Restart(GameHost.Options o, params string[] lines)
	{
		if (statics == null)
			statics = typeof(PlayData).Assembly.GetTypes().Where(t => !t.ContainsGenericParameters)
				.SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
				.Where(f => !f.IsLiteral && !f.IsInitOnly).Select(f => (f, Copy(f.GetValue(null)))).ToList();
		foreach ((FieldInfo f, object v) in statics)
			f.SetValue(null, Copy(v));
		Platform.billingPaid = false;
		o.Prefs = Prefs;
		GameHost.Start(o);
		return Do(lines);
	}

	// Arrays are changed in place by the game (LevelLock[i], myCarData[i].CarLocked): copy them and their items.
	static object Copy(object v)
	{
		if (!(v is Array a)) return v;
		a = (Array)a.Clone();
		MethodInfo clone = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);
		for (int i = 0; a.Rank == 1 && i < a.Length; i++)
			if (a.GetValue(i) != null && !(a.GetValue(i) is string) && !a.GetType().GetElementType().IsValueType)
				a.SetValue(clone.Invoke(a.GetValue(i), null), i);
		return a;
	}

	public static string Do(params string[] lines)
	{
		return string.Join("", lines.Select(GameHost.Do));
	}
}
