// Game server stand-in: the users it keeps in memory, and what a new user starts with (from the catalogue).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

public class User
{
	public string id, email, passwordHash, name = "", male = "", type, deviceId, facebookId, joinDate;
	public int seedCount, jewelryCount, loseCount, accessCount;
	public string gameLevel;
	// tutorialDone: the tutorial stage (catalogue "tutorial_stage") has been won; home sends "prologue" = !tutorialDone.
	public bool tutorialDone, withdrawn;
	// homeTrees: the tree count the last home answer was sent with (forest_icon: a tree planted since).
	public int homeTrees;
	public string schoolCode = "", schoolName = "";
	// schoolPastRanking: the school's 0-based rank when the user last saw it (certification, schoollist); infiniteScore: best endless score.
	public int schoolPastRanking, infiniteScore;
	public bool schoolRewarded;
	public DateTime lastAccess;
	// By hero id ("1".."6") and by stage id.
	public Dictionary<string, UserHero> heroes = new Dictionary<string, UserHero>();
	public Dictionary<string, UserStage> stages = new Dictionary<string, UserStage>();
	// Each message is sent as it is kept: message_id, status ("Y" new, "R" read), type, title, message, ...
	public List<Dictionary<string, object>> messages = new List<Dictionary<string, object>>();
	// The desc of each one-time reward given (rewardjewelry), and each jewel purchase kept (buyjewelry).
	public HashSet<string> rewards = new HashSet<string>();
	public List<Dictionary<string, object>> purchases = new List<Dictionary<string, object>>();
}

public class UserHero
{
	public bool buy, select;
	public int[] skillLevels = { 1, 1, 1 };
}

public class UserStage
{
	// grade: stars (0 = not cleared yet); episode: 1 beginner, 2 expert, 3 master.
	public int grade, episode = 1, treeCount;
	public string treeName = "";
}

public partial class GameServer
{
	public readonly List<User> users = new List<User>();
	int nextUserId = 1, nextMessageId = 1;

	// The user with this id, or null when there is none or it has left.
	public User FindUser(string id)
	{
		return users.FirstOrDefault(u => u.id == id && !u.withdrawn);
	}

	// A new user: the catalogue's start counts, its owned heroes (the first one selected), every stage unplayed.
	User NewUser(string type)
	{
		User u = new User { id = (nextUserId++).ToString(), type = type, joinDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") };
		u.seedCount = int.Parse(catalog.Text("start", "seed_count"));
		u.jewelryCount = int.Parse(catalog.Text("start", "jewelry_count"));
		u.gameLevel = catalog.Text("start", "game_level");
		bool selected = false;
		foreach (Dictionary<string, object> h in catalog.heroes)
		{
			UserHero uh = new UserHero { buy = (bool)h["owned"] };
			if (uh.buy && !selected) selected = uh.select = true;
			u.heroes[(string)h["hero_id"]] = uh;
		}
		foreach (Dictionary<string, object> s in catalog.Stages) u.stages[(string)s["stage_id"]] = new UserStage();
		AddMessage(u, catalog.Section("welcome_message"));
		users.Add(u);
		return u;
	}

	// Keeps a new ("Y") message: the catalogue's fields, a fresh message_id, and 30 days from now.
	void AddMessage(User u, Dictionary<string, object> fields)
	{
		Dictionary<string, object> m = new Dictionary<string, object>();
		foreach (string k in new[] { "type", "title", "message", "tree_name", "main_image", "post_image", "btn_type1", "btn_type2", "btn_message" })
			m[k] = fields.TryGetValue(k, out object v) ? v : "";
		m["message_id"] = (nextMessageId++).ToString();
		m["status"] = "Y";
		m["start_date"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
		m["end_date"] = DateTime.Now.AddDays(30).ToString("yyyy-MM-dd HH:mm:ss");
		u.messages.Add(m);
	}

	static string Hash(string pw)
	{
		return Convert.ToHexString(SHA256.HashData(Encoding.UTF8.GetBytes(pw)));
	}

	// {"id", "email", "name", "type", "male", "join_date"}: who is signed in, as login, join and home send it.
	static Dictionary<string, object> UserAnswer(User u)
	{
		return new Dictionary<string, object> {
			{ "id", u.id }, { "email", u.email ?? "" }, { "name", u.name }, { "type", u.type }, { "male", u.male }, { "join_date", u.joinDate } };
	}
}
