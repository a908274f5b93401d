// Game server stand-in: the menu calls of TPIntroRequest (heroes, skills, shops, tree names, stage results).
// Besides the codes in IntroEndpoints.cs: "600" not enough beans or jewels, "700" not allowed now
// (skill at its top level, hero already owned or not owned, reward already given, purchase already kept).
// Keys the game reads on every answer (count, jewelrycount, seedcount) are sent on a refusal too.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

public partial class GameServer
{
	// POST userid, heroid (0-based hero index), skill (1-3), price -> {"error"}; takes the price from the beans, level + 1.
	[Endpoint("upgradeskill")]
	Dictionary<string, object> UpgradeSkill(Request r)
	{
		User u = FindUser(r["userid"]);
		if (u == null) return Answer("300");
		int index, skill, price;
		if (!Int(r, "heroid", out index) || index < 0 || index >= catalog.heroes.Count || !Int(r, "skill", out skill) || skill < 1 || skill > 3 || !Int(r, "price", out price)) return Answer("400");
		Dictionary<string, object> h = catalog.heroes[index];
		UserHero uh = u.heroes[(string)h["hero_id"]];
		int level = uh.skillLevels[skill - 1];
		if (!uh.buy || level >= int.Parse(catalog.Text("max_skill_level"))) return Answer("700");
		// The same price the hero book shows: skill_price + skill_level_price * (level - 1).
		Dictionary<string, object> s = (Dictionary<string, object>)h["hero_skill" + skill];
		if (price != (int)(Catalog.Parse(s["price"]) + Catalog.Parse(s["level_price"]) * (level - 1))) return Answer("400");
		if (u.seedCount < price) return Answer("600");
		u.seedCount -= price;
		uh.skillLevels[skill - 1]++;
		return Answer("000");
	}

	// POST userid, name ("HEROn"), price -> {"error"}; buys an unlocked hero with beans at hero_price.
	[Endpoint("buyhero")]
	Dictionary<string, object> BuyHero(Request r)
	{
		return Buy(r, "hero_price", true);
	}

	// POST userid, name, price -> {"error"}; buys a hero with jewels at hero_lock_price, locked or not.
	[Endpoint("buyherojewelry")]
	Dictionary<string, object> BuyHeroJewelry(Request r)
	{
		return Buy(r, "hero_lock_price", false);
	}

	Dictionary<string, object> Buy(Request r, string priceKey, bool beans)
	{
		User u = FindUser(r["userid"]);
		if (u == null) return Answer("300");
		Dictionary<string, object> h = Hero(r["name"]);
		int price;
		if (h == null || !Int(r, "price", out price) || price != int.Parse((string)h[priceKey]) || beans && !Unlocked(u, h)) return Answer("400");
		UserHero uh = u.heroes[(string)h["hero_id"]];
		if (uh.buy) return Answer("700");
		if ((beans ? u.seedCount : u.jewelryCount) < price) return Answer("600");
		if (beans) u.seedCount -= price; else u.jewelryCount -= price;
		uh.buy = true;
		return Answer("000");
	}

	// POST userid, jewelry, seed -> {"error"}; adds both to the user.
	[Endpoint("levelupreward")]
	Dictionary<string, object> LevelUpReward(Request r)
	{
		User u = FindUser(r["userid"]);
		if (u == null) return Answer("300");
		int jewelry, seed;
		if (!Int(r, "jewelry", out jewelry) || jewelry < 0 || !Int(r, "seed", out seed) || seed < 0) return Answer("400");
		u.jewelryCount += jewelry;
		u.seedCount += seed;
		return Answer("000");
	}

	// POST userid, name -> {"error"}; an owned hero becomes the only selected one.
	[Endpoint("selecthero")]
	Dictionary<string, object> SelectHero(Request r)
	{
		User u = FindUser(r["userid"]);
		if (u == null) return Answer("300");
		Dictionary<string, object> h = Hero(r["name"]);
		if (h == null) return Answer("400");
		if (!u.heroes[(string)h["hero_id"]].buy) return Answer("700");
		foreach (KeyValuePair<string, UserHero> p in u.heroes) p.Value.select = p.Key == (string)h["hero_id"];
		return Answer("000");
	}

	// POST userid, name, stage -> {"error"}; keeps the name of the tree the stage will plant (home: stage tree_name).
	[Endpoint("settreename")]
	Dictionary<string, object> SetTreeName(Request r)
	{
		User u = FindUser(r["userid"]);
		if (u == null) return Answer("300");
		string name = r["name"].Trim();
		if (name.Length == 0 || name.Length > 12) return Answer("400");
		// The tutorial keeps its tree name on the device.
		if (r["stage"] == catalog.Text("tutorial_stage")) return Answer("000");
		UserStage us;
		if (!u.stages.TryGetValue(r["stage"], out us)) return Answer("400");
		us.treeName = name;
		return Answer("000");
	}

	// POST userid, id (jewel pack), orderid, purchasetime, purchasejson, signature -> {"error", "jewelrycount": jewels added}.
	// Only a store-signed purchase counts; one order is kept once. The stand-in billing never pays, so the game gets "400".
	[Endpoint("buyjewelry")]
	Dictionary<string, object> BuyJewelry(Request r)
	{
		User u = FindUser(r["userid"]);
		Dictionary<string, object> packs = catalog.Section("jewel_packs");
		object count = "0";
		string code = u == null ? "300"
			: !packs.TryGetValue(r["id"], out count) || r["orderid"] == "" || r["signature"] == "" || r["purchasejson"] == "" ? "400"
			: users.Any(x => x.purchases.Any(p => (string)p["orderid"] == r["orderid"])) ? "700" : "000";
		if (code == "000")
		{
			u.jewelryCount += int.Parse((string)count);
			u.purchases.Add(new Dictionary<string, object> { { "id", r["id"] }, { "orderid", r["orderid"] }, { "purchasetime", r["purchasetime"] }, { "jewelry", count } });
		}
		Dictionary<string, object> a = Answer(code);
		a["jewelrycount"] = code == "000" ? count : "0";
		return a;
	}

	// POST userid, count, desc -> {"error", "jewelrycount": jewels added}; each desc rewards once (as the game's message button does).
	[Endpoint("rewardjewelry")]
	Dictionary<string, object> RewardJewelry(Request r)
	{
		User u = FindUser(r["userid"]);
		int count = 0;
		string code = u == null ? "300" : !Int(r, "count", out count) || count < 1 || count > 100 ? "400" : u.rewards.Contains(r["desc"]) ? "700" : "000";
		if (code == "000")
		{
			u.jewelryCount += count;
			u.rewards.Add(r["desc"]);
		}
		Dictionary<string, object> a = Answer(code);
		a["jewelrycount"] = code == "000" ? count.ToString() : "0";
		return a;
	}

	// POST userid, jewelry, desc -> {"error"}; spends jewels (the game's shield costs 5).
	[Endpoint("usejewelry")]
	Dictionary<string, object> UseJewelry(Request r)
	{
		User u = FindUser(r["userid"]);
		if (u == null) return Answer("300");
		int jewelry;
		if (!Int(r, "jewelry", out jewelry) || jewelry < 1) return Answer("400");
		if (u.jewelryCount < jewelry) return Answer("600");
		u.jewelryCount -= jewelry;
		return Answer("000");
	}

	// POST userid, gold, jewelry -> {"error", "seedcount": beans added}; one of the catalogue's gold packs, paid in jewels.
	[Endpoint("buygoldbean")]
	Dictionary<string, object> BuyGoldBean(Request r)
	{
		User u = FindUser(r["userid"]);
		bool pack = ((List<object>)catalog.root["gold_packs"]).Cast<Dictionary<string, object>>().Any(p => (string)p["gold"] == r["gold"] && (string)p["jewelry"] == r["jewelry"]);
		string code = u == null ? "300" : !pack ? "400" : u.jewelryCount < int.Parse(r["jewelry"]) ? "600" : "000";
		if (code == "000")
		{
			u.jewelryCount -= int.Parse(r["jewelry"]);
			u.seedCount += int.Parse(r["gold"]);
		}
		Dictionary<string, object> a = Answer(code);
		a["seedcount"] = code == "000" ? r["gold"] : "0";
		return a;
	}

	// POST userid, stage, name, male, stageLevel, schoolCode -> {"error": {error_code, count, school?}}; plants a named tree
	// in the stage's forest. count: the user's trees in that forest now; school: the user's school, when there is one.
	[Endpoint("sendtree")]
	Dictionary<string, object> SendTree(Request r)
	{
		User u = FindUser(r["userid"]);
		UserStage us = null;
		string name = r["name"].Trim();
		string code = u == null ? "300" : !u.stages.TryGetValue(r["stage"], out us) || name.Length == 0 || name.Length > 12 ? "400" : "000";
		if (code == "000") Plant(us);
		Dictionary<string, object> a = Answer(code);
		Dictionary<string, object> e = (Dictionary<string, object>)a["error"];
		e["count"] = us != null ? us.treeCount.ToString() : "0";
		if (code == "000" && u.schoolCode != "") e["school"] = u.schoolName;
		return a;
	}

	// POST userid, stage, star, seed, episode, result ("win"/"lose"), stagelevel, gamelevel, name, male
	//  (the tutorial stage has no episode: 0) -> {"error": {error_code, count}}. Keeps the best star count (grade) and the episode, adds the seeds; a win plants
	// the stage's tree (the tutorial stage instead marks the tutorial done); a lose counts. count: the user's trees in that forest.
	[Endpoint("gameResult")]
	Dictionary<string, object> GameResult(Request r)
	{
		User u = FindUser(r["userid"]);
		bool tutorial = r["stage"] == catalog.Text("tutorial_stage");
		UserStage us = null;
		int star = 0, seed = 0, episode = 1;
		string code = u == null ? "300"
			: !tutorial && !u.stages.TryGetValue(r["stage"], out us) || r["result"] != "win" && r["result"] != "lose"
				|| !Int(r, "star", out star) || star < 0 || star > 5 || !Int(r, "episode", out episode) || episode < (tutorial ? 0 : 1) || episode > 3
				|| !Int(r, "seed", out seed) || seed < 0 || seed > MaxReward(r["stage"]) ? "400" : "000";
		if (code == "000")
		{
			u.seedCount += seed;
			if (new[] { "easy", "normal", "hard" }.Contains(r["gamelevel"])) u.gameLevel = r["gamelevel"];
			if (r["result"] == "lose") u.loseCount++;
			if (tutorial) u.tutorialDone |= r["result"] == "win";
			else
			{
				us.grade = Math.Max(us.grade, star);
				us.episode = episode;
				if (r["result"] == "win") Plant(us);
			}
		}
		Dictionary<string, object> a = Answer(code);
		((Dictionary<string, object>)a["error"])["count"] = us != null ? us.treeCount.ToString() : "0";
		return a;
	}

	// One more tree in the stage's forest; the name kept for it is used up.
	static void Plant(UserStage us)
	{
		us.treeCount++;
		us.treeName = "";
	}

	// The most the game pays: the stage's best gold at hard (x1.5) plus the first-clear bonus (500), with the
	// navigation bonus (x1.05); the tutorial pays tutorial_reward.
	int MaxReward(string stage)
	{
		if (stage == catalog.Text("tutorial_stage")) return 2 * int.Parse(catalog.Text("tutorial_reward"));
		Dictionary<string, object> s = catalog.Stages.First(x => (string)x["stage_id"] == stage);
		return (int)((new[] { "gold_beginner", "gold_expert", "gold_master" }.Max(k => int.Parse((string)s[k])) * 1.5 + 500) * 1.05);
	}

	// The catalogue hero named "HEROn", or null.
	Dictionary<string, object> Hero(string name)
	{
		return catalog.heroes.FirstOrDefault(h => (string)h["hero_name"] == name);
	}

	// A hero is on sale for beans once the user's level (from the tree count) reaches hero_lock_star;
	// a hero with unlock_stages needs that many trees in those stages instead.
	bool Unlocked(User u, Dictionary<string, object> h)
	{
		int need = int.Parse((string)h["hero_lock_star"]);
		object stages;
		if (h.TryGetValue("unlock_stages", out stages))
			return ((List<object>)stages).Sum(s => u.stages.TryGetValue((string)s, out UserStage us) ? us.treeCount : 0) >= need;
		return Level(u) >= need;
	}

	// The game's level: 1 + how many level_trees steps the user's tree count has reached.
	int Level(User u)
	{
		int trees = u.stages.Values.Sum(s => s.treeCount);
		return 1 + ((List<object>)catalog.root["level_trees"]).Count(t => trees >= int.Parse((string)t));
	}

	static bool Int(Request r, string key, out int value)
	{
		return int.TryParse(r[key], NumberStyles.Integer, CultureInfo.InvariantCulture, out value);
	}
}
