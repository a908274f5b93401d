// Stand-in for the Facebook SDK (a sign-in service): Login signs in one local player, API("me") answers
// that player's id, name and email, and what is posted is logged; nothing leaves this machine.
using System;
using System.Collections.Generic;
using System.Text.Json;
using UnityEngine;

public delegate void FacebookDelegate(FBResult result);

public class FBResult
{
	public FBResult(string text, string error = null) { Text = text; Error = error; }
	public string Text { get; private set; }
	public string Error { get; private set; }
}

public static class FB
{
	public static bool IsLoggedIn { get; private set; }
	public static string UserId { get { return IsLoggedIn ? "fb-" + Environment.UserName : ""; } }

	public static void Login(string scope, FacebookDelegate callback)
	{
		IsLoggedIn = true;
		Debug.Log("[facebook] login " + scope);
		callback?.Invoke(new FBResult("{\"is_logged_in\":true,\"user_id\":\"" + UserId + "\"}"));
	}

	public static void Logout() { IsLoggedIn = false; Debug.Log("[facebook] logout"); }

	public static void API(string query, Facebook.HttpMethod method, FacebookDelegate callback)
	{
		Debug.Log("[facebook] " + method + " " + query);
		if (!IsLoggedIn) { callback?.Invoke(new FBResult("", "not logged in")); return; }
		Dictionary<string, string> me = new Dictionary<string, string> { { "id", UserId }, { "name", Environment.UserName }, { "email", Environment.UserName + "@localhost" } };
		callback?.Invoke(new FBResult(query.TrimStart('/').StartsWith("me") ? JsonSerializer.Serialize(me) : "{}"));
	}
}

namespace Facebook
{
	public enum HttpMethod { GET, POST, DELETE }
}

namespace Facebook.MiniJSON
{
	/// <summary>Only imported by the game, never called.</summary>
	public static class Json { }
}
