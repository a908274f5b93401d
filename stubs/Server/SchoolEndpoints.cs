// Game server stand-in: schools (CSchoolListMgr), the school contest (CInfiniteModeGuideMgr) and the endless-mode result (CGateAnimation).
// The schools come from the catalogue ("schools"); a school's score is the sum of its users' best endless scores.
// Rankings in these answers are 0-based, as the game adds one before showing them.
using System;
using System.Collections.Generic;
using System.Linq;

public partial class GameServer
{
	// POST type ("01".."04") -> {"addr1": [region]}; + addr1 -> {"addr2": [district]} (a university, "04", has none:
	// {"school": [...]} at once); + addr2 -> {"school": [{id, name}]}.
	// POST userid, schoolcode -> {"error": {error_code, schoolcode, schoolname, rewardjewelry}}: the user's school is set;
	// the first certification pays the catalogue's reward_jewelry, a later change pays "0".
	[Endpoint("school")]
	Dictionary<string, object> School(Request r)
	{
		if (r.Has("userid") || r.Has("schoolcode")) return CertifySchool(r);
		if (!new[] { "01", "02", "03", "04" }.Contains(r["type"])) return Answer("400");
		IEnumerable<Dictionary<string, object>> schools = Schools().Where(s => (string)s["type"] == r["type"]);
		Dictionary<string, object> a = Answer("000");
		if (!r.Has("addr1"))
			a["addr1"] = schools.Select(s => (object)s["addr1"]).Distinct().ToList();
		else if (!r.Has("addr2") && r["type"] != "04")
			a["addr2"] = schools.Where(s => (string)s["addr1"] == r["addr1"]).Select(s => (object)s["addr2"]).Distinct().ToList();
		else
			a["school"] = schools.Where(s => (string)s["addr1"] == r["addr1"] && (r["type"] == "04" || (string)s["addr2"] == r["addr2"]))
				.Select(s => (object)new Dictionary<string, object> { { "id", s["id"] }, { "name", s["name"] } }).ToList();
		return a;
	}

	Dictionary<string, object> CertifySchool(Request r)
	{
		User u = FindUser(r["userid"]);
		if (u == null) return Answer("300");
		Dictionary<string, object> school = Schools().FirstOrDefault(s => (string)s["id"] == r["schoolcode"]);
		if (school == null) return Answer("400");
		int reward = u.schoolRewarded ? 0 : int.Parse(catalog.Text("schools", "reward_jewelry"));
		u.schoolRewarded = true;
		u.jewelryCount += reward;
		u.schoolCode = (string)school["id"];
		u.schoolName = (string)school["name"];
		u.schoolPastRanking = SchoolRanking().FindIndex(s => (string)s["id"] == u.schoolCode);
		Dictionary<string, object> a = Answer("000");
		Dictionary<string, object> e = (Dictionary<string, object>)a["error"];
		e["schoolcode"] = u.schoolCode;
		e["schoolname"] = u.schoolName;
		e["rewardjewelry"] = reward.ToString();
		return a;
	}

	// POST userid -> {"error", "fightday": [{year, month, day, hour, min, sec}] (the contest ends with this month),
	// "my": [{ranking, name, score}] (the user's school; none: name "" and the rank after the last school),
	// "other": [{ranking, name, score}] (every school, best first, at most 200)}.
	[Endpoint("schoollist")]
	Dictionary<string, object> SchoolList(Request r)
	{
		User u = FindUser(r["userid"]);
		if (u == null) return Answer("300");
		DateTime now = DateTime.Now;
		DateTime end = new DateTime(now.Year, now.Month, DateTime.DaysInMonth(now.Year, now.Month), 23, 59, 59);
		List<Dictionary<string, object>> ranking = SchoolRanking();
		Dictionary<string, object> my = MySchoolRow(u, ranking);
		Dictionary<string, object> a = Answer("000");
		a["fightday"] = new List<object> { new Dictionary<string, object> {
			{ "year", end.Year.ToString() }, { "month", end.Month.ToString() }, { "day", end.Day.ToString() },
			{ "hour", end.Hour.ToString() }, { "min", end.Minute.ToString() }, { "sec", end.Second.ToString() } } };
		a["my"] = new List<object> { my };
		a["other"] = ranking.Take(200).Select(s => (object)SchoolRow(ranking, ranking.IndexOf(s))).ToList();
		// The next home's school_past_ranking is the rank seen now (the game shows a rise once).
		if (u.schoolCode != "") u.schoolPastRanking = int.Parse((string)my["ranking"]);
		return a;
	}

	// POST userid, score -> {"error", "data": {infinitescore (best), score (the school's), schoolranking, userranking},
	// "my": {ranking, name, score}, "other": {ranking, name, score} (the school just below, or above when last)}.
	// "000": a new best score, "100": not. The seeds (score / 10) are added either way, as the game adds them.
	[Endpoint("infiniteresult")]
	Dictionary<string, object> InfiniteResult(Request r)
	{
		User u = FindUser(r["userid"]);
		if (u == null) return Answer("300");
		int score;
		if (!Int(r, "score", out score) || score < 0) return Answer("400");
		u.seedCount += score / 10;
		bool best = score > u.infiniteScore;
		if (best) u.infiniteScore = score;
		List<Dictionary<string, object>> ranking = SchoolRanking();
		Dictionary<string, object> my = MySchoolRow(u, ranking);
		int rank = int.Parse((string)my["ranking"]);
		int other = rank + 1 < ranking.Count ? rank + 1 : rank - 1;
		Dictionary<string, object> a = Answer(best ? "000" : "100");
		a["data"] = new Dictionary<string, object> {
			{ "infinitescore", u.infiniteScore.ToString() }, { "score", my["score"] }, { "schoolranking", my["ranking"] }, { "userranking", UserRanking(u).ToString() } };
		a["my"] = my;
		a["other"] = other >= 0 ? SchoolRow(ranking, other) : my;
		return a;
	}

	List<Dictionary<string, object>> Schools()
	{
		return ((List<object>)catalog.Section("schools")["list"]).Cast<Dictionary<string, object>>().ToList();
	}

	// Every school with its score ("score" as a string), best first; ties keep the catalogue order.
	List<Dictionary<string, object>> SchoolRanking()
	{
		return Schools().Select(s => new Dictionary<string, object> { { "id", s["id"] }, { "name", s["name"] },
			{ "score", users.Where(u => !u.withdrawn && u.schoolCode == (string)s["id"]).Sum(u => u.infiniteScore).ToString() } })
			.OrderByDescending(s => int.Parse((string)s["score"])).ToList();
	}

	static Dictionary<string, object> SchoolRow(List<Dictionary<string, object>> ranking, int i)
	{
		return new Dictionary<string, object> { { "ranking", i.ToString() }, { "name", ranking[i]["name"] }, { "score", ranking[i]["score"] } };
	}

	// The user's school row; a user without a school stands alone after the last school, with their own best score.
	Dictionary<string, object> MySchoolRow(User u, List<Dictionary<string, object>> ranking)
	{
		int i = ranking.FindIndex(s => (string)s["id"] == u.schoolCode);
		if (i >= 0) return SchoolRow(ranking, i);
		return new Dictionary<string, object> { { "ranking", ranking.Count.ToString() }, { "name", "" }, { "score", u.infiniteScore.ToString() } };
	}

	// 0-based rank of the user's best endless score: how many users did better.
	int UserRanking(User u)
	{
		return users.Count(x => !x.withdrawn && x.infiniteScore > u.infiniteScore);
	}
}
