// Game server stand-in: the home answer, built from the catalogue and the user's stored state.
// {"error", "user": {counts, flags, school}, "heroes": [hero], "stage_groups": {group: [stage]}, "messages": [], "event": {}}
// Numbers are strings (the game int.Parses them), flags are JSON true/false, lists are arrays.
using System.Collections.Generic;
using System.Linq;

public partial class GameServer
{
	static readonly string[] skillKeys = { "hero_default_skill", "hero_skill1", "hero_skill2", "hero_skill3" };
	// Every CAttackInfo value, by the names the tree-people data file uses.
	static readonly string[] attackKeys = { "collider_area", "damage_value", "multi_type", "multi_area", "shot_type", "shot_speed", "shot_time",
		"shot_life_time", "damage_effect_type", "damage_effect_show_type", "damage_effect_pos", "move_delay_speed", "move_delay_time",
		"continue_damage_time", "continue_damage_count", "continue_damage_value", "add_damage_time", "add_damage_value",
		"critical_random", "critical_damage", "target_type" };
	static readonly string[] textKeys = { "multi_type", "shot_type", "damage_effect_type", "damage_effect_show_type", "damage_effect_pos", "target_type" };
	// What one skill level adds (UserInfo.getUpgradeSkillRequestData adds the same on an upgrade).
	static readonly string[] impactKeys = { "damage_value", "shot_life_time", "move_delay_speed", "move_delay_time", "multi_area", "continue_damage_time", "continue_damage_value" };

	public Dictionary<string, object> HomeAnswer(User u)
	{
		Dictionary<string, object> user = UserAnswer(u);
		user["seed_count"] = u.seedCount.ToString();
		user["jewelry_count"] = u.jewelryCount.ToString();
		user["star_count"] = u.stages.Values.Sum(s => s.grade).ToString();
		user["tree_count"] = u.stages.Values.Sum(s => s.treeCount).ToString();
		user["lose_count"] = u.loseCount.ToString();
		user["game_level"] = u.gameLevel;
		// true while the tutorial (stage 0) is still to be played.
		user["prologue"] = !u.tutorialDone;
		// hero_icon: a hero not owned has reached its unlock goal (as buyhero checks it); forest_icon: a tree was
		// planted since the previous home answer (the home call keeps the count).
		user["hero_icon"] = catalog.heroes.Any(h => !u.heroes[(string)h["hero_id"]].buy && Unlocked(u, h));
		user["forest_icon"] = u.stages.Values.Sum(s => s.treeCount) > u.homeTrees;
		user["message_icon"] = u.messages.Any(m => (string)m["status"] == "Y");
		user["school_code"] = u.schoolCode;
		user["school_name"] = u.schoolName;
		user["school_past_ranking"] = u.schoolPastRanking.ToString();
		// 1-based rank of the best endless score among the users.
		user["ranking"] = (UserRanking(u) + 1).ToString();
		user["infinite_score"] = u.infiniteScore.ToString();
		foreach (KeyValuePair<string, object> p in catalog.Section("school")) user[p.Key] = p.Value;

		Dictionary<string, object> a = Answer("000");
		a["user"] = user;
		a["heroes"] = catalog.heroes.Select(h => (object)HeroAnswer(h, u.heroes[(string)h["hero_id"]])).ToList();
		a["stage_groups"] = catalog.stageGroups.ToDictionary(g => g.Key, g => (object)g.Value.Select(s => (object)StageAnswer(s, u.stages[(string)s["stage_id"]])).ToList());
		a["messages"] = Catalog.Copy(u.messages.Cast<object>().ToList());
		a["event"] = Catalog.Copy(catalog.Section("event"));
		return a;
	}

	// The catalogue's hero with hero_buy / hero_select and each skill at the user's level.
	static Dictionary<string, object> HeroAnswer(Dictionary<string, object> h, UserHero uh)
	{
		Dictionary<string, object> hero = h.Where(p => p.Key != "owned" && p.Key != "unlock_stages" && !skillKeys.Contains(p.Key)).ToDictionary(p => p.Key, p => Catalog.Copy(p.Value));
		hero["hero_buy"] = uh.buy;
		hero["hero_select"] = uh.select;
		Dictionary<string, object> basic = (Dictionary<string, object>)((Dictionary<string, object>)h["hero_default_skill"])["attack"];
		for (int i = 0; i < skillKeys.Length; i++)
		{
			Dictionary<string, object> skill = (Dictionary<string, object>)h[skillKeys[i]];
			// A skill without its own attack raises the basic one.
			object attack;
			if (!skill.TryGetValue("attack", out attack)) attack = basic;
			hero[skillKeys[i]] = SkillAnswer(skill, (Dictionary<string, object>)attack, i == 0 ? 1 : uh.skillLevels[i - 1]);
		}
		return hero;
	}

	// {"skill_info": {skill_sprite, skill_name, skill_desc, skill_info, skill_level, skill_price, skill_level_price, level_impact_*},
	//  "attack_info": {every attack key, with (level - 1) impacts added}}
	static Dictionary<string, object> SkillAnswer(Dictionary<string, object> skill, Dictionary<string, object> attack, int level)
	{
		object o;
		Dictionary<string, object> impact = skill.TryGetValue("impact", out o) ? (Dictionary<string, object>)o : new Dictionary<string, object>();
		Dictionary<string, object> info = new Dictionary<string, object>();
		foreach (string k in new[] { "sprite", "name", "desc", "info" }) info["skill_" + k] = skill.TryGetValue(k, out o) ? o : "";
		info["skill_level"] = level.ToString();
		info["skill_price"] = skill.TryGetValue("price", out o) ? o : "0";
		info["skill_level_price"] = skill.TryGetValue("level_price", out o) ? o : "0";
		foreach (string k in impactKeys) info["level_impact_" + k] = Catalog.Num(Catalog.Parse(impact.GetValueOrDefault(k)));

		Dictionary<string, object> attackInfo = new Dictionary<string, object>();
		foreach (string k in attackKeys)
		{
			attack.TryGetValue(k, out o);
			if (textKeys.Contains(k)) attackInfo[k] = o ?? (k == "target_type" ? "Hero" : "");
			else attackInfo[k] = Catalog.Num(Catalog.Parse(o) + Catalog.Parse(impact.GetValueOrDefault(k)) * (level - 1));
		}
		return new Dictionary<string, object> { { "skill_info", info }, { "attack_info", attackInfo } };
	}

	// The catalogue's stage with the user's grade, episode, tree_count and tree_name.
	static Dictionary<string, object> StageAnswer(Dictionary<string, object> s, UserStage us)
	{
		Dictionary<string, object> stage = (Dictionary<string, object>)Catalog.Copy(s);
		stage["grade"] = us.grade.ToString();
		stage["episode"] = us.episode.ToString();
		stage["tree_count"] = us.treeCount.ToString();
		stage["tree_name"] = us.treeName;
		return stage;
	}
}
