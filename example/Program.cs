using System;
using System.IO;
using UnityEngine;

// Starts the game as the Unity player would and reads one command a line (see ExampleGame.Help).
static class Program
{
	static int Main(string[] args)
	{
		var prefs = args.Length > 0 ? args[0] : Environment.GetEnvironmentVariable("PLAYERPREFS") ?? "playerprefs.txt";
		Host.Recorded += what => Console.WriteLine("> " + what);
		ExampleGame.Boot(Path.GetFullPath(prefs));
		UnityEngine.Random.seed = Environment.TickCount; // as the Unity player does, a new seed each launch (the tests keep 0)
		if (!Console.IsInputRedirected) Console.WriteLine(ExampleGame.Help);
		string line;
		while (!Host.Quit && (line = Console.ReadLine()) != null)
			if (!ExampleGame.Execute(line, Console.Out)) break;
		return 0;
	}
}
