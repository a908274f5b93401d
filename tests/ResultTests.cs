/*
 * Plays from the map into StageScene, ends the battle by calling CGameLevel.GameEnd, and follows
 * the screens that come next: win, loss, mission summary, birth registration, planting and the
 * endless stage's result. EnterStage sets the chosen stage on GameInfo and loads StageScene
 * directly, bypassing the map's stage list, and End ends the battle and waits for the result to
 * appear. The endless-stage tests build their state with server posts in EnterInfiniteStage, and
 * EndRun drains the last life so that the end gate sends the score. Labels are checked against the
 * server's User record and the client's UserInfo.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// The result screens and what follows them (planting, birth certificate, the endless stage's result), from the host's
// start against the server stand-in.
public class ResultTests
{
	static void EnterStage(Session s, string stage)
	{
		s.EnterMap();
		// The stage is chosen on GameInfo before StageScene is loaded, and the wait lets the scene
		// start.
		Session.Get<UserInfo>("GameInfo").setStageSelect(stage);
		Application.LoadLevel("StageScene");
		s.Run("wait 0.1");
	}

	static void End(Session s, bool win)
	{
		// Ending through GameEnd skips the play itself. The wait of 0.2 lets the result popup and
		// the game result request finish.
		Session.Get<CGameLevel>("UI Root/GameModules").GameEnd(win);
		s.Run("wait 0.2");
	}

	static string Text(string path) { return Session.Get<UILabel>(path).text; }

	[Fact]
	public void AWinSavesStarsAndBeansAndTheMapShowsThem()
	{
		using (Session s = new Session())
		{
			EnterStage(s, "1");
			// NaviBonus set before the end makes the win page show a bonus of 20 beside the reward
			// of 400.
			PlayerPrefs.SetString("NaviBonus", "True");
			End(s, true);
			const string page = "UI Root/ResultWin(Clone)/Result";
			Assert.Equal("400", Text(page + "/Reward/Label"));
			Assert.Equal("20", Text(page + "/Bonus/Label"));
			Assert.NotNull(Session.Find(page + "/Step/1"));
			Assert.NotNull(Session.Find(page + "/Ep1 Tree"));
			User u = s.Server.FindUser(PlayerPrefs.GetString("USERID"));
			Assert.Equal(3, u.stages["1"].grade);
			// A win with three stars moves the stage on to episode 2, so the next forest opens the
			// guide at ep2.
			Assert.Equal(2, u.stages["1"].episode);
			Assert.Equal(1520, u.seedCount);

			// the next episode opens the stage guide at episode 2 over the map
			s.Run("tap " + page + "/Next Forest", "wait 0.1");
			Assert.Equal("menu_stageguide_ep2", Text("UI Root/Stage Guide/Episode"));
			// The map shows 3 of 15 stars, and the bean count is formatted with a thousands
			// separator.
			Assert.Equal("3/15", Text("UI Root/World Map/Status/Star"));
			Assert.Equal("1,520", Text("UI Root/World Map/Status/Bean"));
		}
	}

	[Fact]
	public void ALossShowsTheMissionSummaryAndPlaysAgain()
	{
		using (Session s = new Session())
		{
			EnterStage(s, "1");
			End(s, false);
			Assert.NotNull(Session.Find("UI Root/ResultLose(Clone)/Result/RedWood"));
			// A loss gives a reward of 0 and shows the RedWood image.
			Assert.Equal("0", Text("UI Root/ResultLose(Clone)/Result/Reward"));
			s.Run("tap UI Root/ResultLose(Clone)/Result/Mission", "wait 0.1");
			Assert.Null(Session.Find("UI Root/ResultLose(Clone)"));
			// stage 1's first mission level, with the third mission done ("1-X-X-O")
			Assert.Equal("gui_play_mission_1_disable", Session.Get<UISprite>("Mission(Clone)/Mission1").spriteName);
			Assert.Equal("3명 이상", Text("Mission(Clone)/Mission2/Message"));
			Assert.Equal("gui_play_mission_6", Session.Get<UISprite>("Mission(Clone)/Mission3").spriteName);
			Assert.Null(Session.Find("Mission(Clone)/After/Win"));

			// the first loss asks to upgrade a hero first
			s.Run("tap Mission(Clone)/After/Lose/Play Again");
			Assert.Equal("popup_heroupgrade", Text("Error(Clone)/Message"));
			Assert.Null(Session.Find("Mission(Clone)/After/Lose"));
			// Stage1 on the upgrade popup still plays the stage again.
			s.Run("tap Error(Clone)/Stage/Stage1", "wait 0.1");
			Assert.Equal("StageScene", Application.loadedLevelName);

			// the second loss plays again at once
			End(s, false);
			s.Run("tap UI Root/ResultLose(Clone)/Result/Mission", "wait 0.1", "tap Mission(Clone)/After/Lose/Play Again", "wait 0.1");
			Assert.Null(Session.Find("Error(Clone)"));
			Assert.Equal("StageScene", Application.loadedLevelName);
			// The server counted both losses.
			Assert.Equal(2, s.Server.FindUser(PlayerPrefs.GetString("USERID")).loseCount);
		}
	}

	// The battle scores its missions at the end and keeps them: three tree people built, then the mutation monsters killed
	// in the next battle; all three done lead to the registration, and the next battle starts the next mission level.
	[Fact]
	public void MissionsAreScoredAtTheEndAndKeptForTheNextBattle()
	{
		using (Session s = new Session())
		{
			EnterStage(s, "1");
			// "#i" picks the i-th TreePeoplePosition, and each of the three positions gets its
			// menu item tapped twice.
			for (int i = 1; i <= 3; i++)
				s.Run("tap GameObjects/TreePeoplePosition(Clone)#" + i, "tap TreePeopleCreateMenu(Clone)/Frame/IndianBoyMenuItem(Clone)",
					"tap TreePeopleCreateMenu(Clone)/Frame/IndianBoyMenuItem(Clone)");
			End(s, false);
			s.Run("tap UI Root/ResultLose(Clone)/Result/Mission", "wait 0.1");
			Assert.Equal("gui_play_mission_1_disable", Session.Get<UISprite>("Mission(Clone)/Mission1").spriteName);
			// Building three tree people finishes mission 2, while mission 1 stays disabled and no
			// Win part is shown.
			Assert.Equal("gui_play_mission_2", Session.Get<UISprite>("Mission(Clone)/Mission2").spriteName);
			Assert.Null(Session.Find("Mission(Clone)/After/Win"));
			s.Run("tap Mission(Clone)/After/Lose/Play Again", "tap Error(Clone)/Stage/Stage1", "wait 0.1");

			// the next battle keeps mission 2 and kills both mutation monsters
			s.Run("tap UI Root/Anchor-StartButton/StartButton", "send StartGate(Clone)/Gate GateStartAnimationEvent",
				"tap TutorialDialogue(Clone)/Dialogue/Next", "tap TutorialDialogue(Clone)/Dialogue/Next");
			CMissionInfo missionInfo = Session.Get<CMissionInfo>("GameDatas");
			CMonsterFactory monsters = Session.Get<CMonsterFactory>("GameModules");
			// The attack copies the hero's base attack with damage raised to 1000, so a single hit
			// kills a monster.
			CAttackInfo kill = new CAttackInfo(Session.Get<CStageInfo>("GameStageInfo").stageHeroInfo.baseAttackInfo);
			kill.damageValue = 1000f;
			// Monster indices are walked from 1, skipping non-mutation monsters, until two
			// mutation monsters have died.
			for (int n = 1; missionInfo.mutationMonsterDieCount < 2; n++)
			{
				if (!missionInfo.IsMutationMonster(n)) continue;
				while (monsters.FindMonster("monster-" + n) == null) s.Run("wait 0.25");
				s.Run("wait 0.05");
				monsters.FindMonster("monster-" + n).GetComponent<CMonster>().HitMonster(kill);
			}
			End(s, false);
			s.Run("tap UI Root/ResultLose(Clone)/Result/Mission", "wait 0.1");
			// Now all three missions are done, so the summary shows its Win part and the OK leads
			// to the birth registration.
			Assert.Equal("gui_play_mission_1", Session.Get<UISprite>("Mission(Clone)/Mission1").spriteName);
			Assert.Equal("gui_play_mission_2", Session.Get<UISprite>("Mission(Clone)/Mission2").spriteName);
			s.Run("tap Mission(Clone)/After/Win/OK", "wait 0.1");
			Assert.NotNull(Session.Find("UI Root/BirthPref(Clone)/Birth registration"));

			Application.LoadLevel("StageScene");
			s.Run("wait 0.1");
			// Reloading the stage moves the mission level on from 1 to 2, and every mission starts
			// undone again.
			Assert.Equal("2-X-X-X", Session.Get<UserInfo>("GameInfo").getStageMissionLevel("1", "beginner"));
		}
	}

	[Fact]
	public void ABirthRegistrationSendsTheTreeAndShowsItsCertificate()
	{
		using (Session s = new Session())
		{
			EnterStage(s, "1");
			End(s, false);
			// every mission done: the summary's OK leads to the registration
			Dictionary<string, object> missions = CMissionMgr.getMissionDic("1", "beginner", false);
			foreach (object m in missions.Values) ((Dictionary<string, object>)m)["complated"] = "True";
			// The summary is opened from the edited dictionary, so it sees all missions finished.
			CMissionMgr.missionOpen(missions, false);
			s.Run("wait 0.1", "tap Mission(Clone)/After/Win/OK", "wait 0.1");
			const string form = "UI Root/BirthPref(Clone)/Birth registration";
			// The name field comes filled in.
			Assert.NotEqual("", Text(form + "/Name/Label"));

			// A name with "!" is refused with the error text, and no loading indicator starts.
			s.Run("type " + form + "/Name 나무!", "tap " + form + "/OK", "wait 0.1");
			Assert.Equal("사용할수 없는 문자를 입력하셨습니다.", Text(form + "/Error"));
			Assert.Null(Session.Find(form + "/Loading"));

			s.Run("type " + form + "/Name Sprout", "tap " + form + "/OK", "wait 0.2");
			const string card = "UI Root/BirthPref(Clone)/Birth certificate";
			Assert.Equal("Tester", Text(card + "/Name"));
			Assert.Equal("1", Text(card + "/Forest Count"));
			Assert.Equal("1", Text(card + "/Total Count"));
			Assert.Equal("1_stage_location", Text(card + "/Forest"));
			Assert.Equal("seal_group1", Session.Get<UISprite>(card + "/Seal").spriteName);
			// The registration adds one tree to stage 1 on the server.
			Assert.Equal(1, s.Server.FindUser(PlayerPrefs.GetString("USERID")).stages["1"].treeCount);
			// the first tree is a level up: the certificate goes on to the level certificate on the map
			Assert.Null(Session.Find(card + "/Map"));
			s.Run("tap " + card + "/OK", "wait 0.1");
			Assert.Equal("2", Text("UI Root/Certificate(Clone)/Level"));
		}
	}

	[Fact]
	public void AfterAWinTheTreeIsPlantedAndTheEpilogueEndsInItsCertificate()
	{
		using (Session s = new Session())
		{
			EnterStage(s, "1");
			End(s, true);
			// After a win, the result page's OK goes to StageAfterScene and points an arrow at the
			// first soil patch.
			s.Run("tap UI Root/ResultWin(Clone)/Result/OK", "wait 0.1");
			Assert.Equal("StageAfterScene", Application.loadedLevelName);
			Assert.NotNull(Session.Find("UI Root/Plant/soil1/NGUIBottomArrow(Clone)"));

			// four soil patches; the tree grows when the last one is done
			for (int i = 1; i <= 3; i++) s.Run("tap UI Root/Plant/soil" + i, "wait 0.1");
			// After three patches the soil lights are gone and the baby tree shows.
			Assert.Null(Session.Find("UI Root/Plant/soilLight1"));
			Assert.NotNull(Session.Find("UI Root/Plant/Baby Tree"));
			// The fourth patch grows the final tree and its bubble, but the epilogue only appears
			// after the wait.
			s.Run("tap UI Root/Plant/soil4", "wait 0.1");
			Assert.Equal("after_message2", Text("UI Root/Plant/Bubble"));
			Assert.NotNull(Session.Find("UI Root/Plant/End Baby Tree"));
			Assert.Null(Session.Find("UI Root/Plant/Epilogue"));
			s.Run("wait 1.5");
			// The heart has four children after the wait.
			Assert.Equal(4, Session.Find("UI Root/Plant/Heart").transform.childCount);

			s.Run("tap UI Root/Plant/Epilogue", "wait 0.1");
			Assert.Null(Session.Find("UI Root/Plant"));
			Assert.Equal("1_stage_location", Text("StageAfterImageMgr(Clone)/Address"));
			Assert.Equal("stage_after_1", Session.Get<UI2DSprite>("StageAfterImageMgr(Clone)/Photo").sprite2D.name);
			// Stage 1's after page has no Youtube button.
			Assert.Null(Session.Find("StageAfterImageMgr(Clone)/Youtube"));

			// the certificate from what the game result kept: this forest's trees and all trees
			s.Run("tap StageAfterImageMgr(Clone)/OK", "wait 0.1");
			Assert.Equal("1", Text("BirthCertificate(Clone)/Forest Count"));
			Assert.Equal("1", Text("BirthCertificate(Clone)/Total Count"));
			Assert.Equal("Tester", Text("BirthCertificate(Clone)/Name"));
			s.Run("tap BirthCertificate(Clone)/OK", "wait 0.1");
			// Closing the certificate returns to the map, which shows the level certificate at
			// level 2.
			Assert.Equal("menuScene", Application.loadedLevelName);
			Assert.Equal("2", Text("UI Root/Certificate(Clone)/Level"));
		}
	}

	// A rival school ahead by 500 points; the player's school and the contest guide, then the endless stage.
	static void EnterInfiniteStage(Session s)
	{
		s.EnterMap();
		string id = PlayerPrefs.GetString("USERID");
		// The rival's id is taken from the first numeric "id" value in the join reply.
		string rival = Regex.Match(s.Post("join", new Dictionary<string, string> { { "name", "Rival" }, { "email", "r@x.com" }, { "pw", "pw" }, { "male", "1" } }),
			"\"id\":\"(\\d+)\"").Groups[1].Value;
		// The rival's school 101 holds a score of 500, while the player's school 102 has none yet.
		// This makes the player's school second before the run, which is why "2위" is later shown
		// as the past ranking.
		s.Post("school", new Dictionary<string, string> { { "userid", rival }, { "schoolcode", "101" } });
		s.Post("infiniteresult", new Dictionary<string, string> { { "userid", rival }, { "score", "500" } });
		s.Post("school", new Dictionary<string, string> { { "userid", id }, { "schoolcode", "102" } });
		// The restart makes the client reload the user with its school before the contest guide is
		// opened.
		s.Restart();
		s.Run("wait 0.1", "tap UI Root/Start Game", "wait 0.1", "tap UI Root/World Map/Map/Infinite Flag", "wait 0.1",
			"tap InfiniteModeGuide(Clone)/Start", "send EndGate(Clone)/Gate GateEndAnimationEvent", "wait 0.1");
	}

	// The last life goes at the fence; the end gate's animation event posts the score.
	static void EndRun(Session s, int score)
	{
		// With the score set directly and one life left, one monster reaching the fence ends the
		// run; the 30 seconds of waiting leave time for that.
		Session.Get<CStageInfo>("GameStageInfo").scoreCount = score;
		Session.Get<CStageInfo>("GameStageInfo").lifeCount = 1;
		s.Run("tap UI Root/Anchor-StartButton/StartButton", "send StartGate(Clone)/Gate GateStartAnimationEvent", "wait 30",
			"send EndGate(Clone)/Gate GateEndAnimationEvent", "wait 0.2");
	}

	[Fact]
	public void AnInfiniteRunWithANewRecordRanksTheSchoolUp()
	{
		using (Session s = new Session())
		{
			EnterInfiniteStage(s);
			// The contest's Start leads to stage14.
			Assert.Equal("stage14", Session.Get<CStageInfo>("GameStageInfo").stageName);
			// the monsters counted are those of the waves picked from the three files
			CWaveInfoLoader waves = Session.Get<CWaveInfoLoader>("GameDatas");
			int picked = 0;
			// Adds up each wave's part monster count to compare with the loader's total.
			foreach (CWaveInfo wave in waves.waveMap.Values) picked += wave.totalPartMonsterCount;
			Assert.Equal(picked, waves.totalAppearMonsterCount);
			// The endless stage starts with 450 leaves.
			Assert.Equal("450", Text("UI Root/HUD/LeavesLabel"));
			EndRun(s, 1234);
			Assert.Equal("0", Text("UI Root/HUD/LifeLabel"));
			const string page = "UI Root/Camera/InfiniteResult(Clone)";
			Assert.Equal("1,234", Text(page + "/Score"));
			// 123 is a tenth of 1,234 with the fraction dropped.
			Assert.Equal("123", Text(page + "/Reward"));
			// 1,234 beats the rival's 500, so the player's school is first, and as its only scorer
			// the player contributes 100%.
			Assert.Equal("1위", Text(page + "/School Ranking"));
			Assert.Equal("100%", Text(page + "/Contribution"));
			// A new record shows High Score and no RankingDown part, and the server stores the new
			// score.
			Assert.NotNull(Session.Find(page + "/High Score"));
			Assert.Null(Session.Find(page + "/RankingDown"));
			User u = s.Server.FindUser(PlayerPrefs.GetString("USERID"));
			Assert.Equal(1234, u.infiniteScore);

			// RankingUp compares the player's school, now first, with the overtaken school and its
			// 500.
			s.Run("tap " + page + "/RankingUp", "wait 0.1");
			const string up = "UI Root/Camera/RankingUpResult(Clone)";
			Assert.Equal("푸른숲초등학교", Text(up + "/My School/Name"));
			Assert.Equal("1", Text(up + "/My School/Ranking"));
			Assert.Equal("햇살초등학교", Text(up + "/Other School/Name"));
			Assert.Equal("500", Text(up + "/Other School/Score"));

			// back at the contest guide, the school's rise is congratulated
			s.Run("tap " + up + "/Guide", "wait 0.2");
			Assert.NotNull(Session.Find("InfiniteModeGuide(Clone)"));
			Assert.Equal("1,234", Text("InfiniteModeGuide(Clone)/My Point"));
			Assert.Equal("1위", Text("UI Root/RankingUpCongratulation(Clone)/Ranking"));
			Assert.Equal("2위", Text("UI Root/RankingUpCongratulation(Clone)/Past Ranking"));
		}
	}

	[Fact]
	public void AnInfiniteScoreThatCannotBeSentShowsTheErrorPopup()
	{
		using (Session s = new Session())
		{
			EnterInfiniteStage(s);
			// With the server gone, the score cannot be sent, so no result page opens and the
			// error popup shows instead.
			s.Server.Dispose();
			EndRun(s, 300);
			Assert.Null(Session.Find("UI Root/Camera/InfiniteResult(Clone)"));
			Assert.Equal("error_message_gameresult", Text("Error(Clone)/Message"));
		}
	}

	[Fact]
	public void AnInfiniteRunWithoutARecordOffersARestart()
	{
		using (Session s = new Session())
		{
			EnterInfiniteStage(s);
			// A stored best of 2000 makes the run's 300 no record, so the server keeps 2000.
			s.Post("infiniteresult", new Dictionary<string, string> { { "userid", PlayerPrefs.GetString("USERID") }, { "score", "2000" } });
			EndRun(s, 300);
			const string page = "UI Root/Camera/InfiniteResult(Clone)";
			Assert.Equal("300", Text(page + "/Score"));
			Assert.Null(Session.Find(page + "/High Score"));
			Assert.Equal(2000, s.Server.FindUser(PlayerPrefs.GetString("USERID")).infiniteScore);
			// Restart reloads stage14, and the time scale is back to 1.
			s.Run("tap " + page + "/RankingDown/Restart", "wait 0.1");
			Assert.Equal("StageScene", Application.loadedLevelName);
			Assert.Equal("stage14", Session.Get<CStageInfo>("GameStageInfo").stageName);
			Assert.Equal(1f, Time.timeScale);
		}
	}
}
