// Game server stand-in: the program. Starts the server on 127.0.0.1 and waits until stopped (Ctrl+C or SIGTERM).
// Port: --port N, else the GAME_SERVER_PORT variable, else 8080. --catalog PATH reads another catalogue.
using System;

public static class Program
{
	public static int Main(string[] args)
	{
		int port = 8080;
		string catalogPath = null;
		string env = Environment.GetEnvironmentVariable("GAME_SERVER_PORT");
		if (!string.IsNullOrEmpty(env) && !int.TryParse(env, out port)) return Usage("GAME_SERVER_PORT is not a number: " + env);
		for (int i = 0; i < args.Length; i++)
		{
			if (args[i] == "--port" && i + 1 < args.Length && int.TryParse(args[i + 1], out port)) i++;
			else if (args[i] == "--catalog" && i + 1 < args.Length) catalogPath = args[++i];
			else return Usage("unknown argument: " + args[i]);
		}

		using (GameServer server = GameServer.Start(port, catalogPath))
		{
			server.Log = Console.Out;
			Console.WriteLine("game server stand-in on " + server.BaseUrl + " (" + string.Join(", ", server.Endpoints) + ")");
			server.Stopping.WaitHandle.WaitOne();
		}
		return 0;
	}

	static int Usage(string problem)
	{
		Console.Error.WriteLine(problem);
		Console.Error.WriteLine("usage: Server [--port N] [--catalog PATH]   (or GAME_SERVER_PORT=N)");
		return 2;
	}
}
