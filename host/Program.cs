// The start: sets the server address, loads the first scene and runs the player loop, reading typed
// commands from standard input or from a file given as argument (see README).
using System;
using System.IO;
using UnityEngine;

public static class Program
{
	public static int Main(string[] args)
	{
		string script = null;
		string api = Environment.GetEnvironmentVariable("GAME_API_ADDR") ?? "http://127.0.0.1:8080/";
		for (int i = 0; i < args.Length; i++)
		{
			if (args[i] == "--api" && i + 1 < args.Length) api = args[++i];
			else script = args[i];
		}
		PlayerPrefs.FilePath = Path.Combine(AppContext.BaseDirectory, "playerprefs.json");
		Player player = new Player(api);
		TextReader input = script != null ? new StreamReader(script) : Console.In;
		string line;
		while (!player.Quit && (line = input.ReadLine()) != null)
		{
			if (script != null) Console.WriteLine("> " + line);
			player.Execute(line);
		}
		// Unity writes PlayerPrefs when the application quits: on quit and at the end of the input.
		PlayerPrefs.Save();
		return 0;
	}
}
