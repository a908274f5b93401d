using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using UnityEngine;

// One run of the game from the host's start against the server stand-in, started in-process on a free port.
public sealed class Session : IDisposable
{
	public readonly GameServer Server;
	public Player Player;
	readonly string prefs = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".json");

	public Session(GameServer server = null)
	{
		Server = server ?? GameServer.Start(0);
		Restart();
	}

	/// <summary>Starts the game again: same server and saved PlayerPrefs, fresh engine.</summary>
	public void Restart()
	{
		PlayerPrefs.FilePath = prefs;
		CErrorPage.isOpenPopup = false;
		Player = new Player(Server.BaseUrl);
	}

	public void Run(params string[] lines) { foreach (string line in lines) Player.Execute(line); }

	public static GameObject Find(string path) { return GameObject.Find(path); }
	public static T Get<T>(string path) { return GameObject.Find(path).GetComponent<T>(); }

	public void Join(string name, string email, string password)
	{
		Run("tap UI Root/Intro/Login Choice/Join", "type UI Root/Sign in/Name " + name, "type UI Root/Sign in/Email " + email,
			"type UI Root/Sign in/Password " + password, "tap UI Root/Sign in/OK", "wait 0.2");
	}

	/// <summary>A call of the test's own to the server, for state that only a battle would bring.</summary>
	public string Post(string endpoint, Dictionary<string, string> fields)
	{
		using (HttpClient client = new HttpClient())
			return client.PostAsync(Server.BaseUrl + endpoint, new FormUrlEncodedContent(fields)).Result.Content.ReadAsStringAsync().Result;
	}

	/// <summary>A joined player who has played the tutorial, on the world map.</summary>
	public void EnterMap()
	{
		Join("Tester", "t@x.com", "pw1");
		Post("gameResult", new Dictionary<string, string> { { "userid", PlayerPrefs.GetString("USERID") }, { "stage", "0" }, { "star", "3" }, { "seed", "100" },
			{ "episode", "1" }, { "result", "win" }, { "stagelevel", "beginner" }, { "gamelevel", "easy" }, { "name", "Tester" }, { "male", "M" } });
		Restart();
		Run("wait 0.1", "tap UI Root/Start Game", "wait 0.1");
	}

	public void Dispose()
	{
		Server.Dispose();
		File.Delete(prefs);
	}
}
