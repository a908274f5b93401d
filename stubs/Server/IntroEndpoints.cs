// Game server stand-in: sign-in and the home call (TPIntroRequest login/facebook/guestlogin/join/home,
// CMakeNickName, accessUser). error_code: "000" done, "100" email already used, "200" wrong email or password,
// "300" no such user (or it has left), "400" a field missing or not valid, "500" the game version is too old.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

public partial class GameServer
{
	// POST email, pw -> {"error", "user"}; only a user who joined with that email and password.
	[Endpoint("login")]
	Dictionary<string, object> Login(Request r)
	{
		if (r["email"] == "" || r["pw"] == "") return Answer("400");
		List<User> found = users.Where(u => u.passwordHash != null && string.Equals(u.email, r["email"], StringComparison.OrdinalIgnoreCase)).ToList();
		User user = found.FirstOrDefault(u => !u.withdrawn);
		if (user == null) return Answer(found.Count > 0 ? "300" : "200");
		if (user.passwordHash != Hash(r["pw"])) return Answer("200");
		return SignedIn(user);
	}

	// POST email, id, name -> {"error", "user"}; a new facebook id makes a user, unless an email user has that email ("100", with that user).
	[Endpoint("facebook")]
	Dictionary<string, object> Facebook(Request r)
	{
		if (r["id"] == "") return Answer("400");
		User user = users.FirstOrDefault(u => u.facebookId == r["id"]);
		if (user != null) return user.withdrawn ? Answer("300") : SignedIn(user);
		User byEmail = r["email"] == "" ? null : users.FirstOrDefault(u => !u.withdrawn && u.passwordHash != null && string.Equals(u.email, r["email"], StringComparison.OrdinalIgnoreCase));
		if (byEmail != null)
		{
			Dictionary<string, object> used = Answer("100");
			used["user"] = new Dictionary<string, object> { { "id", byEmail.id }, { "email", byEmail.email } };
			return used;
		}
		user = NewUser("F");
		user.facebookId = r["id"];
		user.email = r["email"] != "" ? r["email"] : r["id"];
		user.name = r["name"].Trim();
		return SignedIn(user);
	}

	// POST deviceid -> {"error", "user"}; one guest user per device, made on its first call.
	[Endpoint("guestlogin")]
	Dictionary<string, object> GuestLogin(Request r)
	{
		if (r["deviceid"] == "") return Answer("400");
		User user = users.FirstOrDefault(u => u.type == "G" && u.deviceId == r["deviceid"] && !u.withdrawn);
		if (user == null)
		{
			user = NewUser("G");
			user.deviceId = r["deviceid"];
		}
		return SignedIn(user);
	}

	// POST name, email, pw, male ("1" male, "2" female) -> {"error", "user"}; the new user is signed in.
	[Endpoint("join")]
	Dictionary<string, object> Join(Request r)
	{
		if (r["pw"] == "" || !Regex.IsMatch(r["email"], "^[^@\\s]+@[^@\\s]+$")) return Answer("400");
		if (users.Any(u => !u.withdrawn && string.Equals(u.email, r["email"], StringComparison.OrdinalIgnoreCase))) return Answer("100");
		User user = NewUser("E");
		user.email = r["email"];
		user.passwordHash = Hash(r["pw"]);
		user.name = r["name"].Trim();
		user.male = r["male"] == "1" ? "M" : r["male"] == "2" ? "F" : "";
		return SignedIn(user);
	}

	// POST userid, name -> {"error", "user"} with the name kept; the same rule as the game's name check.
	[Endpoint("makenickname")]
	Dictionary<string, object> MakeNickName(Request r)
	{
		User user = FindUser(r["userid"]);
		if (user == null) return Answer("300");
		string name = r["name"].Trim();
		if (name.Length == 0 || name.Length > 12 || !Regex.IsMatch(name, "[a-zA-Z가-힣]")) return Answer("400");
		user.name = name;
		return SignedIn(user);
	}

	// POST userid -> {"error", "access_count"}; the game comes back to the front (only printed by the game).
	[Endpoint("accessUser")]
	Dictionary<string, object> AccessUser(Request r)
	{
		User user = FindUser(r["userid"]);
		if (user == null) return Answer("300");
		user.accessCount++;
		user.lastAccess = DateTime.Now;
		Dictionary<string, object> a = Answer("000");
		a["access_count"] = user.accessCount.ToString();
		return a;
	}

	// GET id, ver -> everything the game keeps about the user (see HomeAnswer.cs).
	[Endpoint("home")]
	Dictionary<string, object> Home(Request r)
	{
		if (OlderVersion(r["ver"], catalog.Text("min_version"))) return Answer("500");
		User user = FindUser(r["id"]);
		if (user == null) return Answer("300");
		user.lastAccess = DateTime.Now;
		Dictionary<string, object> a = HomeAnswer(user);
		user.homeTrees = user.stages.Values.Sum(s => s.treeCount);
		return a;
	}

	Dictionary<string, object> SignedIn(User user)
	{
		Dictionary<string, object> a = Answer("000");
		a["user"] = UserAnswer(user);
		return a;
	}

	// "1.2" < "1.10"; a version that is not dotted numbers is let through.
	static bool OlderVersion(string ver, string min)
	{
		int[] a, b;
		if (!TryVersion(ver, out a) || !TryVersion(min, out b)) return false;
		for (int i = 0; i < Math.Max(a.Length, b.Length); i++)
		{
			int x = i < a.Length ? a[i] : 0, y = i < b.Length ? b[i] : 0;
			if (x != y) return x < y;
		}
		return false;
	}

	static bool TryVersion(string v, out int[] parts)
	{
		string[] s = (v ?? "").Split('.');
		parts = new int[s.Length];
		for (int i = 0; i < s.Length; i++) if (!int.TryParse(s[i], out parts[i])) return false;
		return true;
	}
}
