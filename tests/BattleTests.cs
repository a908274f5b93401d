using System.Collections.Generic;
using UnityEngine;
using Xunit;

// The battle (StageScene) from the host's start, against the server stand-in: stage 1, beginner.
public class BattleTests
{
	const string Position = "GameObjects/TreePeoplePosition(Clone)";
	const string IndianBoy = Position + "/IndianBoy(Clone)";

	static void EnterStage(Session s)
	{
		s.EnterMap();
		Session.Get<UserInfo>("GameInfo").setStageSelect("1");
		Application.LoadLevel("StageScene");
		s.Run("wait 0.1");
	}

	// The start button, the gate's opening animation event, then the wave's Toya description.
	static void OpenGate(Session s)
	{
		s.Run("tap UI Root/Anchor-StartButton/StartButton", "send StartGate(Clone)/Gate GateStartAnimationEvent",
			"tap TutorialDialogue(Clone)/Dialogue/Next", "tap TutorialDialogue(Clone)/Dialogue/Next");
	}

	static void Build(Session s, string item)
	{
		s.Run("tap " + Position, "tap TreePeopleCreateMenu(Clone)/Frame/" + item, "tap TreePeopleCreateMenu(Clone)/Frame/" + item, "wait 0.1");
	}

	static string Label(string name) { return Session.Get<UILabel>("UI Root/HUD/" + name).text; }

	[Fact]
	public void AStageShowsItsBackgroundBuildSpotsAndHud()
	{
		using (Session s = new Session())
		{
			EnterStage(s);
			Assert.Equal("StageScene", Application.loadedLevelName);
			Assert.NotNull(Session.Find("GameObjects/Background1(Clone)"));
			Assert.Equal(5, Session.Get<CPositionFactory>("GameModules").treePeoplePositionsMap.Count);
			Assert.NotNull(Session.Find("GameObjects/HeroPosition(Clone)/RedWood(Clone)"));
			Assert.NotNull(Session.Find("GameObjects/BabyTreeNone(Clone)"));
			Assert.Equal("20", Label("LifeLabel"));
			Assert.Equal("300", Label("LeavesLabel"));
			Assert.Equal("0/3", Label("WaveLabel"));
			Assert.Equal("10", Label("JewelLabel"));
			Assert.Null(Session.Find("UI Root/HUD/ScoreLabel"));
		}
	}

	[Fact]
	public void TheGateOpensAndTheFirstWaveWalksItsPath()
	{
		using (Session s = new Session())
		{
			EnterStage(s);
			s.Run("tap UI Root/Anchor-StartButton/StartButton");
			Assert.Null(Session.Find("UI Root/Anchor-StartButton/StartButton"));
			Assert.NotNull(Session.Find("StartGate(Clone)"));
			s.Run("send StartGate(Clone)/Gate GateStartAnimationEvent");
			Assert.Null(Session.Find("StartGate(Clone)"));
			// the first wave brings Toya's description, which holds the game until it is read
			Assert.Equal("TOYA_DESCRIPTION_MSG_1", Session.Get<UILabel>("TutorialDialogue(Clone)/Dialogue/Text").text);
			Assert.Equal(0f, Time.timeScale);
			s.Run("tap TutorialDialogue(Clone)/Dialogue/Next", "tap TutorialDialogue(Clone)/Dialogue/Next", "wait 3");
			Assert.Equal("1/3", Label("WaveLabel"));
			Transform monster = Session.Find("Monsters/FloodMonster1(Clone)").transform;
			Vector3 first = monster.position;
			s.Run("wait 4");
			Assert.Equal(2f, monster.position.y, 3);
			Assert.True(monster.position.x < first.x - 2f && monster.position.x > 2f);
			s.Run("wait 4");
			Assert.Equal(2f, monster.position.x, 3);
			Assert.True(monster.position.y < 2f);
		}
	}

	[Fact]
	public void ATreePersonIsBuiltUpgradedAndSold()
	{
		using (Session s = new Session())
		{
			EnterStage(s);
			s.Run("tap " + Position);
			// a locked tree person is not built
			s.Run("tap TreePeopleCreateMenu(Clone)/Frame/LockMenuItem(Clone)", "tap TreePeopleCreateMenu(Clone)/Frame/LockMenuItem(Clone)");
			Assert.NotNull(Session.Find("TreePeopleCreateMenu(Clone)"));
			// tapping elsewhere closes the menu
			s.Run("tap GameObjects/Background1(Clone)/Sprite", "wait 0.2");
			Assert.Null(Session.Find("TreePeopleCreateMenu(Clone)"));

			Build(s, "IndianBoyMenuItem(Clone)");
			Assert.NotNull(Session.Find(IndianBoy));
			Assert.Equal("230", Label("LeavesLabel"));

			s.Run("tap " + IndianBoy, "tap TreePeopleUpgradeMenu(Clone)/Frame/UpgradeMenuItem(Clone)", "tap TreePeopleUpgradeMenu(Clone)/Frame/UpgradeMenuItem(Clone)", "wait 0.1");
			Assert.Equal(2, Session.Get<CTreePeople>(IndianBoy).level);
			Assert.Equal("120", Label("LeavesLabel"));

			// the refund is 60% of 70 + 110 at level 2
			s.Run("tap " + IndianBoy, "tap TreePeopleUpgradeMenu(Clone)/Frame/SellMenuItem(Clone)", "tap TreePeopleUpgradeMenu(Clone)/Frame/SellMenuItem(Clone)", "wait 0.1");
			Assert.Null(Session.Find(IndianBoy));
			Assert.Equal("228", Label("LeavesLabel"));
			s.Run("tap " + Position);
			Assert.NotNull(Session.Find("TreePeopleCreateMenu(Clone)"));

			// 70% of Toya's 90 at level 1
			s.Run("tap TreePeopleCreateMenu(Clone)/Frame/ToyaMenuItem(Clone)", "tap TreePeopleCreateMenu(Clone)/Frame/ToyaMenuItem(Clone)", "wait 0.1",
				"tap " + Position + "/Toya(Clone)", "tap TreePeopleUpgradeMenu(Clone)/Frame/SellMenuItem(Clone)", "tap TreePeopleUpgradeMenu(Clone)/Frame/SellMenuItem(Clone)", "wait 0.1");
			Assert.Equal("201", Label("LeavesLabel"));
		}
	}

	[Fact]
	public void AnAllyShootsAMonsterDeadForLeavesAndScore()
	{
		using (Session s = new Session())
		{
			EnterStage(s);
			Build(s, "IndianBoyMenuItem(Clone)");
			OpenGate(s);
			s.Run("wait 3");
			CMonster monster = Session.Get<CMonster>("Monsters/FloodMonster1(Clone)");
			for (int shot = 1; shot <= 5; shot++)
			{
				s.Run("send " + IndianBoy + "/Animator AnimationEndEvent", "send " + IndianBoy + "/Animator AnimationShotEvent", "wait 0.5");
				if (shot == 1) Assert.Equal(48f, monster.monsterInfo.hp);
			}
			Assert.True(monster.isDead);
			Assert.Equal("240", Label("LeavesLabel"));
			Assert.Equal(24, Session.Get<CStageInfo>("GameStageInfo").scoreCount);
			s.Run("wait 1");
			Assert.True(monster == null);
		}
	}

	[Fact]
	public void MonstersAtTheFenceTakeLivesUnlessTheShieldHoldsThemOff()
	{
		using (Session s = new Session())
		{
			EnterStage(s);
			string userId = PlayerPrefs.GetString("USERID");
			OpenGate(s);
			s.Run("wait 27");
			Assert.Equal("19", Label("LifeLabel"));

			s.Run("tap GameObjects/BabyTreeNone(Clone)", "tap GameObjects/BabyTreeNone(Clone)/ShieldButton(Clone)", "wait 0.1");
			Assert.NotNull(Session.Find("GameObjects/BabyTreeNone(Clone)/Shield(Clone)"));
			Assert.Equal("5", Label("JewelLabel"));
			Assert.Equal(5, s.Server.FindUser(userId).jewelryCount);
			s.Run("wait 1.5");
			Assert.Equal("19", Label("LifeLabel"));

			// the shield's end animation event; then the last life goes
			s.Run("send GameObjects/BabyTreeNone(Clone)/Shield(Clone)/Front DoDestroy");
			Session.Get<CStageInfo>("GameStageInfo").lifeCount = 1;
			s.Run("wait 1.5");
			Assert.Equal("0", Label("LifeLabel"));
			Assert.True(Session.Get<CGameLevel>("GameModules").isGameEnd);
			Assert.NotNull(Session.Find("UI Root/ResultLose(Clone)/Result/RedWood"));
			Assert.Equal(1, s.Server.FindUser(userId).loseCount);
		}
	}

	[Fact]
	public void ClearingEveryWaveOpensTheWinPage()
	{
		using (Session s = new Session())
		{
			EnterStage(s);
			OpenGate(s);
			s.Run("wait 200");
			Assert.Equal("3/3", Label("WaveLabel"));
			Assert.Equal("400", Session.Get<UILabel>("UI Root/ResultWin(Clone)/Result/Reward/Label").text);
			Assert.Equal(3, s.Server.FindUser(PlayerPrefs.GetString("USERID")).stages["1"].grade);
		}
	}

	[Fact]
	public void PauseResumeRestartAndGoToMapAndTheCameraDrags()
	{
		using (Session s = new Session())
		{
			EnterStage(s);
			s.Run("tap UI Root/HUD/Pause");
			Assert.NotNull(Session.Find("UI Root/Stop(Clone)"));
			Assert.Equal(0f, Time.timeScale);
			s.Run("tap UI Root/Stop(Clone)/Resume");
			Assert.Null(Session.Find("UI Root/Stop(Clone)"));
			Assert.Equal(1f, Time.timeScale);
			s.Run("key escape");
			Assert.NotNull(Session.Find("UI Root/Stop(Clone)"));
			s.Run("key escape");
			Assert.Null(Session.Find("UI Root/Stop(Clone)"));

			// stage 1's background, 1584 px wide, lets the camera move (1584 - 1280) / 144 units
			s.Run("drag 640 360 440 360", "wait 1");
			Assert.Equal(2.11f, Session.Find("MainCamera").transform.position.x, 2);

			Build(s, "IndianBoyMenuItem(Clone)");
			s.Run("tap UI Root/HUD/Pause", "tap UI Root/Stop(Clone)/Restart", "wait 0.1");
			Assert.Equal("StageScene", Application.loadedLevelName);
			Assert.Null(Session.Find(IndianBoy));
			Assert.Equal("300", Label("LeavesLabel"));
			Assert.Equal(1f, Time.timeScale);

			s.Run("tap UI Root/HUD/Pause", "tap UI Root/Stop(Clone)/GoToMap", "wait 0.1");
			Assert.Equal("menuScene", Application.loadedLevelName);
		}
	}

	[Fact]
	public void TheDebugPanelWinsLosesAndSkipsToTheNextWave()
	{
		using (Session s = new Session())
		{
			// the panel shows for user 28 only
			for (int i = 1; i < 28; i++) s.Post("join", new Dictionary<string, string> { { "email", "u" + i + "@x.com" }, { "pw", "pw" } });
			EnterStage(s);
			Assert.Equal("28", PlayerPrefs.GetString("USERID"));
			OpenGate(s);
			s.Run("wait 6.5", "gui Next", "wait 1");
			Assert.Null(Session.Find("Monsters/FloodMonster1(Clone)"));
			Assert.Equal("2/3", Label("WaveLabel"));
			Assert.Equal("340", Label("LeavesLabel"));
			s.Run("gui Lose");
			Assert.NotNull(Session.Find("UI Root/ResultLose(Clone)"));

			Application.LoadLevel("StageScene");
			s.Run("wait 0.1", "gui Win");
			Assert.NotNull(Session.Find("UI Root/ResultWin(Clone)"));
		}
	}
}
