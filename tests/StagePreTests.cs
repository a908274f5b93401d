using System.Collections.Generic;
using UnityEngine;
using Xunit;

// The pre-stage story (StagePreScene) from the host's start, against the server stand-in.
public class StagePreTests
{
	const string Message = "UI Root/Speech Bubble/Message";

	/// <summary>
	/// Closes the alarm popup the map opens with, then opens region 1's stage list and takes its
	/// first icon, which the tests below read back as stage "1".
	/// </summary>
	static void StartStage1(Session s)
	{
		s.Run("tap UI Root/M_Alarm(Clone)/Close", "tap UI Root/World Map/Map/1", "tap StageList(Clone)/StageListGrid/0StageListIcon(Clone)",
			"tap UI Root/Stage Guide/Start");
	}

	// From the first page: the rest of group 1, the photo page, then the naming page.
	static void PageToNaming(Session s)
	{
		// Assumes the first page is showing; the naming test below takes these same three taps one
		// by one with checks in between.
		s.Run("tap UI Root/Speech Bubble/Next", "tap UI Root/Speech Bubble/Next", "tap UI Root/Speech Bubble/Next");
	}

	[Fact]
	public void AStageFromTheMapShowsTheFirstPage()
	{
		using (Session s = new Session())
		{
			s.EnterMap();
			StartStage1(s);
			Assert.Equal("StagePreScene", Application.loadedLevelName);
			// The greeting uses the name given to Join inside EnterMap.
			Assert.Equal("Hello, Tester. I am the tree man of the rain forest.", Session.Get<UILabel>(Message).text);
			Assert.Equal("1_stage_name 1stage_pre_episode", Session.Get<UILabel>("UI Root/forestLabel").text);
			Assert.NotNull(Session.Find("UI Root/Background/ThaiTreeMan(Clone)/Arm2"));
			// No Skip here, because no five-star result for stage 1 was posted, unlike in
			// AGradeFiveStageCanBeSkippedToTheGate.
			Assert.Null(Session.Find("UI Root/Skip"));
		}
	}

	[Fact]
	public void NamingTheTreeKeepsTheNameOnTheServer()
	{
		using (Session s = new Session())
		{
			s.EnterMap();
			StartStage1(s);
			s.Run("tap UI Root/Speech Bubble/Next");
			Assert.Equal("The heavy rain hurt this forest. The monsters are few yet.", Session.Get<UILabel>(Message).text);
			s.Run("tap UI Root/Speech Bubble/Next");
			Assert.Equal(1, Session.Get<UI2DSprite>("UI Root/Frame").alpha);
			Assert.NotNull(Session.Find("UI Root/Background/ThaiTreeMan(Clone)/Arm1"));
			s.Run("tap UI Root/Speech Bubble/Next");
			Assert.NotNull(Session.Find("UI Root/Make Name"));
			s.Run("type UI Root/Make Name/Name Oakie", "tap UI Root/Make Name/OK");
			Assert.Equal("Oakie will grow if you guard it.", Session.Get<UILabel>(Message).text);
			Assert.NotNull(Session.Find("UI Root/Background/ThaiTreeMan(Clone)/Arm3"));
			// The naming panels close a moment after OK, so the null checks below need this wait.
			s.Run("wait 0.1");
			Assert.Null(Session.Find("UI Root/Make Name"));
			Assert.Null(Session.Find("UI Root/Name Pan"));
			string id = PlayerPrefs.GetString("USERID");
			Assert.Equal("Oakie", s.Server.FindUser(id).stages["1"].treeName);

			// A fresh engine with the same PlayerPrefs shows that the name comes back from the
			// server into UserInfo at start, not from the device.
			s.Restart();
			s.Run("wait 0.1", "tap UI Root/Start Game", "wait 0.1");
			Assert.Equal("Oakie", Session.Get<UserInfo>("GameInfo").getStageTreeName("1"));
		}
	}

	[Fact]
	public void ANameTheServerRefusesShowsTheErrorPopup()
	{
		using (Session s = new Session())
		{
			s.EnterMap();
			StartStage1(s);
			PageToNaming(s);
			// The server refuses this name, and the asserts below show the refused name is never
			// stored.
			s.Run("type UI Root/Make Name/Name Thirteen-chars", "tap UI Root/Make Name/OK", "wait 0.1");
			Assert.Equal("error_message", Session.Get<UILabel>("Error(Clone)/Message").text);
			Assert.NotNull(Session.Find("UI Root/Name Pan"));
			Assert.NotNull(Session.Find("UI Root/Make Name"));
			Assert.Equal("", s.Server.FindUser(PlayerPrefs.GetString("USERID")).stages["1"].treeName);
			s.Run("tap Error(Clone)/Default/OK");
			// Tapping OK on the error popup ends the game rather than returning to the naming
			// page.
			Assert.True(s.Player.Quit);
		}
	}

	[Fact]
	public void TheTutorialStoryKeepsTheTreeNameOnTheDeviceAndTheGateLoadsTheBattle()
	{
		using (Session s = new Session())
		{
			// Join alone with no stage-0 result posted, so Start Game opens the twelve-page
			// tutorial story, which leads to the city-park story.
			s.Join("Tester", "t@x.com", "pw1");
			s.Run("tap UI Root/Start Game");
			for (int i = 0; i < 12; i++) s.Run("tap UI Root/Tutorial Story/Next");
			s.Run("wait 0.1");
			Assert.Equal("StagePreScene", Application.loadedLevelName);
			Assert.Equal("Hello, Tester. I am the tree man of the city park.", Session.Get<UILabel>(Message).text);
			Assert.NotNull(Session.Find("UI Root/Background/TotorialTreeMan(Clone)"));
			PageToNaming(s);
			s.Run("type UI Root/Make Name/Name Sprout", "tap UI Root/Make Name/OK");
			// The tutorial tree's name is kept in PlayerPrefs; no server call is checked here.
			Assert.Equal("Sprout", PlayerPrefs.GetString("TUTORIALTREENAME"));
			Assert.Null(Session.Find("UI Root/Make Name"));
			Assert.Equal("Sprout will grow if you guard it.", Session.Get<UILabel>(Message).text);
			s.Run("tap UI Root/Speech Bubble/Next", "tap UI Root/Speech Bubble/Next");
			Assert.NotNull(Session.Find("EndGate(Clone)"));
			// Sending the animation event stands in for the gate animation finishing, which is
			// what loads the battle scene.
			s.Run("send EndGate(Clone)/Gate GateEndAnimationEvent", "wait 0.1");
			Assert.Equal("StageScene", Application.loadedLevelName);
		}
	}

	[Fact]
	public void AGradeFiveStageCanBeSkippedToTheGate()
	{
		using (Session s = new Session())
		{
			s.EnterMap();
			string id = PlayerPrefs.GetString("USERID");
			// Both results are posted before Restart so that the fresh engine loads them when it
			// starts.
			s.Post("gameResult", new Dictionary<string, string> { { "userid", id }, { "stage", "1" }, { "star", "5" }, { "seed", "0" }, { "episode", "1" },
				{ "result", "win" }, { "stagelevel", "beginner" }, { "gamelevel", "easy" }, { "name", "Tester" }, { "male", "M" } });
			s.Post("settreename", new Dictionary<string, string> { { "userid", id }, { "name", "Oakie" }, { "stage", "1" } });
			s.Restart();
			s.Run("wait 0.1", "tap UI Root/Start Game", "wait 0.1");
			StartStage1(s);
			s.Run("tap UI Root/Skip");
			Assert.NotNull(Session.Find("EndGate(Clone)"));
			// a build spot taken straight after the battle loads
			s.Run("send EndGate(Clone)/Gate GateEndAnimationEvent", "tap GameObjects/TreePeoplePosition(Clone)");
			Assert.Equal("StageScene", Application.loadedLevelName);
			Assert.NotNull(Session.Find("TreePeopleCreateMenu(Clone)"));
		}
	}
}
