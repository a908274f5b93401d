using UnityEngine;
using Xunit;

// Stage 0 (the tutorial), the stage story dialogue and the tree-people descriptions, from the host's start.
public class TutorialTests
{
	const string Dialogue = "TutorialDialogue(Clone)/Dialogue/";

	static void EnterStage(Session s, string stage)
	{
		s.EnterMap();
		Session.Get<UserInfo>("GameInfo").setStageSelect(stage);
		Application.LoadLevel("StageScene");
		s.Run("wait 0.1", "tap UI Root/Anchor-StartButton/StartButton", "send StartGate(Clone)/Gate GateStartAnimationEvent", "wait 1.1");
	}

	static string Text(string path) { return Session.Get<UILabel>(path).text; }

	static CTutorialManager.TUTORIAL_STATE State() { return Session.Get<CTutorialManager>("GameStageInfo").tutorialState; }

	static int Arrows() { return GameObject.FindGameObjectsWithTag("TutorialArrow").Length; }

	// Runs the battle until the next tutorial dialogue opens (at most two minutes).
	static void WaitForDialogue(Session s)
	{
		for (int i = 0; i < 120 && Session.Find("TutorialDialogue(Clone)") == null; i++) s.Run("wait 1");
	}

	// A new player's prologue, the pre-stage story and the gate lead to stage 0.
	static void EnterTutorial(Session s)
	{
		s.Join("Tester", "t@x.com", "pw1");
		s.Run("tap UI Root/Start Game");
		for (int i = 0; i < 12; i++) s.Run("tap UI Root/Tutorial Story/Next");
		s.Run("wait 0.1", "tap UI Root/Speech Bubble/Next", "tap UI Root/Speech Bubble/Next", "tap UI Root/Speech Bubble/Next",
			"type UI Root/Make Name/Name Sprout", "tap UI Root/Make Name/OK", "tap UI Root/Speech Bubble/Next", "tap UI Root/Speech Bubble/Next",
			"send EndGate(Clone)/Gate GateEndAnimationEvent", "wait 0.1");
	}

	[Fact]
	public void StageZeroStepsThePlayerFromTheIntroToTheEnding()
	{
		using (Session s = new Session())
		{
			EnterTutorial(s);
			// intro: the baby tree, named by the player, and RedWood; the game waits and the start button is hidden
			Assert.Equal("Sprout", Text(Dialogue + "Name"));
			Assert.Equal("START_TUTORIAL_INTRO_MSG_1", Text(Dialogue + "Text"));
			Assert.Equal(0f, Time.timeScale);
			Assert.Null(Session.Find("UI Root/Anchor-StartButton/StartButton"));
			s.Run("tap " + Dialogue + "Next", "tap " + Dialogue + "Next");

			// move the hero: an arrow over the other hero spot (it has no path of its own, so it is touched directly)
			Assert.Equal("START_TUTORIAL_HEROMOVE_TEXT_1", Text("TutorialText(Clone)/TextPopup/Label"));
			Assert.Equal(1, Arrows());
			s.Run("tap GameObjects/TreePeoplePosition(Clone)");
			Assert.Null(Session.Find("TreePeopleCreateMenu(Clone)"));
			Session.Get<CPositionFactory>("GameModules").heroPositionsMap["hero-2"].SendMessage("OnMouseUpAsButton");
			s.Run("wait 1.1");
			Assert.Null(Session.Find("UI Root/Anchor-StartButton/StartButton"));

			// build: 70 leaves, arrows over the three build spots, then on the menu
			Assert.Equal("START_TUTORIAL_HOTOTOBUILD_MSG_1", Text(Dialogue + "Text"));
			Assert.Equal("70", Text("UI Root/HUD/LeavesLabel"));
			s.Run("tap " + Dialogue + "Next");
			Assert.Equal(3, Arrows());
			s.Run("tap GameObjects/TreePeoplePosition(Clone)", "send TreePeopleCreateMenu(Clone)/Frame CreateMenuAnimationEvent");
			Assert.NotNull(Session.Find("TreePeopleCreateMenu(Clone)/BottomArrow(Clone)"));
			s.Run("tap TreePeopleCreateMenu(Clone)/Frame/IndianBoyMenuItem(Clone)", "tap TreePeopleCreateMenu(Clone)/Frame/IndianBoyMenuItem(Clone)", "wait 0.1");

			// the start button comes back with an arrow; the first wave brings the upgrade step
			Assert.NotNull(Session.Find("UI Root/Anchor-StartButton/NGUIBottomArrow(Clone)"));
			s.Run("tap UI Root/Anchor-StartButton/StartButton", "send StartGate(Clone)/Gate GateStartAnimationEvent", "wait 1.1");
			Assert.Equal("START_TUTORIAL_HOTOTOUPGRADE_MSG_1", Text(Dialogue + "Text"));
			s.Run("tap " + Dialogue + "Next");
			Assert.Equal("110", Text("UI Root/HUD/LeavesLabel"));
			const string IndianBoy = "GameObjects/TreePeoplePosition(Clone)/IndianBoy(Clone)";
			Assert.NotNull(Session.Find(IndianBoy + "/BottomArrow(Clone)"));
			s.Run("tap " + IndianBoy, "send TreePeopleUpgradeMenu(Clone)/Frame UpgradeMenuAnimationEvent");
			Assert.Equal("START_TUTORIAL_HOTOTOUPGRADE_TEXT_2", Text("TutorialText(Clone)/TextPopup/Label"));
			s.Run("tap TreePeopleUpgradeMenu(Clone)/Frame/UpgradeMenuItem(Clone)", "tap TreePeopleUpgradeMenu(Clone)/Frame/UpgradeMenuItem(Clone)", "wait 0.1");
			Assert.Equal(2, Session.Get<CTreePeople>(IndianBoy).level);
			Assert.Equal(CTutorialManager.TUTORIAL_STATE.REDWOOD_SKILL1, State());

			// RedWood's first skill: the next wave's dialogue uncovers the button
			WaitForDialogue(s);
			Assert.Equal("START_TUTORIAL_REDWOODSKILL_MSG_1", Text(Dialogue + "Text"));
			s.Run("tap " + Dialogue + "Next", "wait 0.1");
			const string Skills = "UI Root/Anchor-SkillButtons/";
			Assert.Null(Session.Find(Skills + "Skill1Button(Clone)/SkillButtonCover"));
			Assert.NotNull(Session.Find(Skills + "Skill1Button(Clone)/NGUIBottomArrow(Clone)"));
			Assert.Equal("START_TUTORIAL_REDWOODSKILL1_TEXT_1", Text("TutorialText(Clone)/TextPopup/Label"));
			s.Run("tap " + Skills + "Skill1Button(Clone)");
			Assert.Equal(CTutorialManager.TUTORIAL_STATE.REDWOOD_SKILL2, State());
			Assert.Equal(0, Arrows());

			// the second skill: a trap placed on the road within RedWood's reach
			WaitForDialogue(s);
			Assert.Equal("START_TUTORIAL_REDWOODSKILL_MSG_2", Text(Dialogue + "Text"));
			s.Run("tap " + Dialogue + "Next", "wait 0.1");
			Assert.NotNull(Session.Find(Skills + "Skill2Button(Clone)/NGUIBottomArrow(Clone)"));
			s.Run("tap " + Skills + "Skill2Button(Clone)/TrapBuild");
			Assert.Equal("START_TUTORIAL_REDWOODSKILL2_TEXT_2", Text("TutorialText(Clone)/TextPopup/Label"));
			s.Run("touch 820 432", "wait 0.1");
			Assert.Equal(CTutorialManager.TUTORIAL_STATE.ADD_HOTOTO, State());

			// another build: 1000 leaves, arrows over the two empty spots
			WaitForDialogue(s);
			Assert.Equal("START_TUTORIAL_ADDHOTOTO_MSG_1", Text(Dialogue + "Text"));
			s.Run("tap " + Dialogue + "Next");
			Assert.Equal("1,000", Text("UI Root/HUD/LeavesLabel"));
			Assert.Equal(2, Arrows());
			Session.Get<CPositionFactory>("GameModules").treePeoplePositionsMap["2"].SendMessage("OnMouseUpAsButton");
			s.Run("wait 0.1", "tap TreePeopleCreateMenu(Clone)/Frame/IndianBoyMenuItem(Clone)", "tap TreePeopleCreateMenu(Clone)/Frame/IndianBoyMenuItem(Clone)", "wait 0.1");
			Assert.Equal(2, Session.Get<CTreePeopleFactory>("GameModules").GetTreePeopleMap().Count);
			Assert.Equal(0, Arrows());

			// the baby tree's shield: everything stops until the shield is raised with the jewels given
			WaitForDialogue(s);
			Assert.Equal("START_TUTORIAL_BABYSHIELD_MSG_1", Text(Dialogue + "Text"));
			s.Run("tap " + Dialogue + "Next");
			Assert.Equal("5", Text("UI Root/HUD/JewelLabel"));
			Assert.NotNull(Session.Find("GameObjects/BabyTreeNone(Clone)/BottomArrow(Clone)"));
			s.Run("tap GameObjects/BabyTreeNone(Clone)");
			Assert.Equal("START_TUTORIAL_BABY_SHIELD_TEXT_2", Text("TutorialText(Clone)/TextPopup/Label"));
			s.Run("tap GameObjects/BabyTreeNone(Clone)/ShieldButton(Clone)", "wait 0.1");
			Assert.NotNull(Session.Find("GameObjects/BabyTreeNone(Clone)/Shield(Clone)"));
			Assert.Equal(CTutorialManager.TUTORIAL_STATE.COMPLATED, State());
			Assert.Null(Session.Find("TutorialText(Clone)"));

			// the last wave brings the ending, then the win page
			WaitForDialogue(s);
			Assert.Equal("END_TUTORIAL_COMPLATED_MSG_1", Text(Dialogue + "Text"));
			s.Run("tap " + Dialogue + "Next", "tap " + Dialogue + "Next", "wait 60");
			Assert.Equal("5/5", Text("UI Root/HUD/WaveLabel"));
			Assert.NotNull(Session.Find("UI Root/ResultWin(Clone)"));
			s.Run("wait 0.1");
			Assert.True(s.Server.FindUser(PlayerPrefs.GetString("USERID")).tutorialDone);
		}
	}

	[Fact]
	public void AStoryPresentationPagesToItsEndAndTheStartButtonComesBack()
	{
		using (Session s = new Session())
		{
			// stage 2's first wave tells the stage story; the game waits while it is read
			EnterStage(s, "2");
			Assert.Equal("Water runs down from the hills.", Text(Dialogue + "Text"));
			Assert.Equal("Baby_Afraid", Session.Get<UISprite>(Dialogue + "Character").spriteName);
			Assert.Equal(0f, Time.timeScale);
			Assert.Null(Session.Find("UI Root/Anchor-StartButton/StartButton"));
			s.Run("tap " + Dialogue + "Next");
			Assert.Equal("RedWood", Text(Dialogue + "Name"));
			s.Run("tap " + Dialogue + "Next");
			Assert.Null(Session.Find("TutorialDialogue(Clone)"));
			Assert.Equal(1f, Time.timeScale);
			s.Run("wait 1");
			Assert.NotNull(Session.Find("UI Root/Anchor-StartButton/StartButton"));
		}
	}

	[Fact]
	public void AWaveBringsATreePeopleDescriptionWithItsPicture()
	{
		using (Session s = new Session())
		{
			EnterStage(s, "1");
			Assert.Equal("Toya", Text(Dialogue + "Name"));
			Assert.Equal("TOYA_DESCRIPTION_MSG_1", Text(Dialogue + "Text"));
			Assert.Null(Session.Get<UI2DSprite>(Dialogue + "Content").sprite2D);
			Assert.NotNull(Session.Find("UI Root/TouchLock"));
			s.Run("tap " + Dialogue + "Next");
			Assert.Equal("TOYA_DESCRIPTION_MSG_2", Text(Dialogue + "Text"));
			Assert.Equal("toya_popup_image", Session.Get<UI2DSprite>(Dialogue + "Content").sprite2D.name);
			s.Run("tap " + Dialogue + "Next");
			Assert.Null(Session.Find("TutorialDialogue(Clone)"));
			Assert.Null(Session.Find("UI Root/TouchLock"));
			Assert.Equal(1f, Time.timeScale);
		}
	}
}
