using System.Collections.Generic;
using UnityEngine;
using Xunit;

// The world map (menuScene) from the host's start, against the server stand-in.
public class WorldMapTests
{
	[Fact]
	public void TheStatusBarShowsWhatTheServerHolds()
	{
		using (Session s = new Session())
		{
			s.EnterMap();
			Assert.Equal("menuScene", Application.loadedLevelName);
			// Joining gives 1000 seeds (the certificate test below checks 1000 + 700), and
			// EnterMap's stage-0 result posts seed 100, so 1000 + 100 = 1,100.
			Assert.Equal("1,100", Session.Get<UILabel>("UI Root/World Map/Status/Bean").text);
			Assert.Equal("10", Session.Get<UILabel>("UI Root/World Map/Status/Jewelry").text);
			// The three stars of the stage-0 result do not show here; the label reads 0.
			Assert.Equal("0/15", Session.Get<UILabel>("UI Root/World Map/Status/Star").text);
			Assert.Equal("1", Session.Get<UILabel>("UI Root/World Map/Status/Level").text);
			Assert.NotNull(Session.Find("UI Root/World Map/Map/1"));
		}
	}

	[Fact]
	public void TheStageListOpensOnlyOpenStagesAndTheGuideStartsTheStage()
	{
		using (Session s = new Session())
		{
			s.EnterMap();
			s.Run("tap UI Root/M_Alarm(Clone)/Close", "tap UI Root/World Map/Map/1");
			// Only stage 0 has a result, so the second icon carries a lock and tapping it raises
			// an error popup.
			Assert.NotNull(Session.Find("StageList(Clone)/StageListGrid/1StageListIcon(Clone)/Lock"));
			s.Run("tap StageList(Clone)/StageListGrid/1StageListIcon(Clone)");
			Assert.Equal("menu_stagelist_lock", Session.Get<UILabel>("Error(Clone)/Message").text);
			s.Run("tap Error(Clone)/Default/OK", "tap StageList(Clone)/StageListGrid/0StageListIcon(Clone)");
			Assert.Null(Session.Find("StageList(Clone)"));
			Assert.Equal("3", Session.Get<UILabel>("UI Root/Stage Guide/Info/Wave").text);
			Assert.NotNull(Session.Find("UI Root/Stage Guide/No RedFox"));

			// Tapping Level changes the guide's level, and the last assert shows the new level
			// reaching UserInfo once the stage starts.
			s.Run("tap UI Root/Stage Guide/Level");
			Assert.Equal("menu_stageguide_normal", Session.Get<UILabel>("UI Root/Stage Guide/Level/Label").text);
			s.Run("tap UI Root/Stage Guide/Start");
			Assert.Equal("StagePreScene", Application.loadedLevelName);
			Assert.Equal("normal", Session.Get<UserInfo>("GameInfo").getGameLevel());
		}
	}

	[Fact]
	public void NavigationBonusAlertsWhenTheGuideIsLeft()
	{
		using (Session s = new Session())
		{
			s.EnterMap();
			// With stage "1" selected, the navigation popup offers the next stage, "2_stage_name".
			Session.Get<UserInfo>("GameInfo").setStageSelect("1");
			s.Run("tap UI Root/M_Alarm(Clone)/Close", "send UI Root/World Map OpenStageNavi");
			Assert.Equal("2_stage_name", Session.Get<UILabel>("StageNavigation(Clone)/Stage Name").text);
			s.Run("tap StageNavigation(Clone)/Go");
			Assert.NotNull(Session.Find("UI Root/Stage Guide/Bonus"));
			// The bonus flag stays in PlayerPrefs while the guide is open; leaving the guide
			// through the alert's Go To Map resets it to "False".
			Assert.Equal("True", PlayerPrefs.GetString("NaviBonus"));
			s.Run("tap UI Root/Stage Guide/Close");
			Assert.NotNull(Session.Find("StageNavigationAlert(Clone)"));
			s.Run("tap StageNavigationAlert(Clone)/Go To Map");
			Assert.Equal("False", PlayerPrefs.GetString("NaviBonus"));
			Assert.NotNull(Session.Find("UI Root/World Map"));
		}
	}

	[Fact]
	public void ALevelUpCertificateSavesItsRewardAndAReachedStarGoalUnlocksAHero()
	{
		using (Session s = new Session())
		{
			s.Join("Tester", "t@x.com", "pw1");
			string id = PlayerPrefs.GetString("USERID");
			s.Post("gameResult", new Dictionary<string, string> { { "userid", id }, { "stage", "0" }, { "star", "3" }, { "seed", "0" }, { "episode", "1" },
				{ "result", "win" }, { "stagelevel", "beginner" }, { "gamelevel", "easy" }, { "name", "Tester" }, { "male", "M" } });
			// Two trees sent for stage 1, on top of the stage-0 win, are what this test relies on
			// to reach the level 3 shown below.
			for (int i = 0; i < 2; i++)
				s.Post("sendtree", new Dictionary<string, string> { { "userid", id }, { "stage", "1" }, { "name", "Tree" }, { "male", "M" }, { "stageLevel", "beginner" }, { "schoolCode", "" } });
			s.Restart();
			s.Run("wait 0.1");
			// Set after the fresh engine's first frame and before Start Game, so that starting
			// opens the certificate instead of the plain map.
			Session.Get<UserInfo>("GameInfo").status = "CERTIFICATION";
			s.Run("tap UI Root/Start Game", "wait 0.1");

			Assert.Equal("3", Session.Get<UILabel>("UI Root/Certificate(Clone)/Level").text);
			Assert.Equal("700", Session.Get<UILabel>("UI Root/Certificate(Clone)/Gold Bean").text);
			Assert.Equal("popup_herounlock", Session.Get<UILabel>("HeroPopup(Clone)/Message").text);
			User user = s.Server.FindUser(id);
			// The certificate's 700 reward and 1 jewel are already saved on the server while the
			// popup is still open.
			Assert.Equal(1000 + 700, user.seedCount);
			Assert.Equal(10 + 1, user.jewelryCount);
			s.Run("tap UI Root/Certificate(Clone)/Go To Map");
			Assert.NotNull(Session.Find("UI Root/World Map"));

			// the map's medal opens it again with the level only
			s.Run("tap UI Root/World Map/Status/Medal");
			Assert.Equal("3", Session.Get<UILabel>("UI Root/Certificate(Clone)/Level").text);
			Assert.Null(Session.Find("UI Root/Certificate(Clone)/Gold Bean"));
		}
	}

	[Fact]
	public void HeroAndForestNewMarksShowAnUnlockedHeroAndATreePlantedSinceTheLastVisit()
	{
		using (Session s = new Session())
		{
			const string hero = "UI Root/World Map/Button - HERO/New", forest = "UI Root/World Map/Button - FOREST/New";
			s.EnterMap();
			Assert.Null(Session.Find(hero));
			Assert.Null(Session.Find(forest));
			User user = s.Server.FindUser(PlayerPrefs.GetString("USERID"));
			user.stages["1"].treeCount = 2;
			s.Restart();
			s.Run("wait 0.1", "tap UI Root/Start Game", "wait 0.1");
			Assert.NotNull(Session.Find(hero));
			Assert.NotNull(Session.Find(forest));

			// After the next start both marks are gone: hero 2 is now bought, and the two trees
			// were already seen on the previous visit.
			user.heroes["2"].buy = true;
			s.Restart();
			s.Run("wait 0.1", "tap UI Root/Start Game", "wait 0.1");
			Assert.Null(Session.Find(hero));
			Assert.Null(Session.Find(forest));
		}
	}

	[Fact]
	public void WebLinksAchievementsAndTheBackKey()
	{
		using (Session s = new Session())
		{
			s.EnterMap();
			// The host writes opened links and sign-in notices to the console, so output is
			// captured here and restored in finally, even if a tap throws.
			System.IO.StringWriter log = new System.IO.StringWriter();
			System.IO.TextWriter console = System.Console.Out;
			System.Console.SetOut(log);
			try
			{
				s.Run("tap UI Root/M_Alarm(Clone)/Close", "tap UI Root/World Map/Button - RANK", "tap Error(Clone)/Stage/Stage2", "tap UI Root/World Map/Button - KAKAO",
					"tap UI Root/World Map/Button - ACHIEVEMENT", "key escape");
			}
			finally { System.Console.SetOut(console); }
			// The ranking link ends with the email given to Join.
			Assert.Contains("[open url] https://game.forestapp.example/index.php/ranking/index/t@x.com", log.ToString());
			Assert.Contains("[open url] https://game.forestapp.example/index.php/event/kakaotalk1", log.ToString());
			Assert.Contains("[play games] signed in", log.ToString());
			// The escape key opens the quit confirmation.
			Assert.Equal("error_quit", Session.Get<UILabel>("Error(Clone)/Message").text);
		}
	}
}
