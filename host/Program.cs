using System;

// Start: dotnet run --project host [--width W] [--height H] [--memory MB] [--tuning] [--prefs FILE]
// then one command a line on standard input (tap, hold, release, drag, key, wait, hit, leave, gui, show, quit).
public static class Program
{
	public static void Main(string[] args)
	{
		GameHost.Options o = new GameHost.Options();
		for (int i = 0; i < args.Length; i++)
		{
			string next = i + 1 < args.Length ? args[i + 1] : "";
			switch (args[i])
			{
				case "--width": o.Width = int.Parse(next); i++; break;
				case "--height": o.Height = int.Parse(next); i++; break;
				case "--memory": o.Memory = int.Parse(next); i++; break;
				case "--prefs": o.Prefs = next; i++; break;
				case "--tuning": o.Tuning = true; break;
				default: Console.WriteLine("unknown option: " + args[i]); return;
			}
		}
		GameHost.Start(o);
		string line;
		while (!GameHost.Quit && (line = Console.ReadLine()) != null)
			GameHost.Do(line);
	}
}
