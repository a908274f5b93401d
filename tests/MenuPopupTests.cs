/*
 * Checks the world map's popups by entering the map, tapping named objects and comparing the
 * labels shown with the client's UserInfo and the server's User. Session.EnterMap leaves an alarm
 * popup open, which each test closes before it touches the map. ToMap restarts the game and goes
 * to the map with whatever USERID is saved, so tests that switch users write USERID first and then
 * call ToMap. Several tests post requests straight to the server through Session.Post to set up
 * other users, schools, scores or game results, which the restarted client then reads. In
 * confirmation popups Stage2 answers yes, while Default/OK closes a message that has a single
 * button.
 */
using System.Collections.Generic;
using System.Text.Json;
using UnityEngine;
using Xunit;

// The world map's popups (messages, settings, school picker, school contest, behind story) from the host's start.
public class MenuPopupTests
{
	/// <summary>
	/// The same path names the first row at every level of the school picker. Three taps with waits
	/// go down to the district in Form3, and a fourth tap picks the first school.
	/// </summary>
	const string Row = "SchoolSelectList(Clone)/MessageScroll/SchoolGrid/0School(Clone)";

	/// <summary>
	/// The first wait lets the intro finish loading before Start Game is tapped, and the last one
	/// lets the map come up.
	/// </summary>
	static void ToMap(Session s) { s.Restart(); s.Run("wait 0.1", "tap UI Root/Start Game", "wait 0.1"); }

	[Fact]
	public void AMessageIsReadItsRewardTakenAndItIsDeleted()
	{
		using (Session s = new Session())
		{
			s.EnterMap();
			User user = s.Server.FindUser(PlayerPrefs.GetString("USERID"));
			// The welcome message starts with status "R", and no New badge is shown on the message
			// button.
			Assert.Equal("R", user.messages[0]["status"]);
			Assert.Null(Session.Find("UI Root/World Map/Button - MESSAGE/New"));

			s.Run("tap UI Root/M_Alarm(Clone)/Close", "tap UI Root/World Map/Button - MESSAGE");
			Assert.Equal("Welcome to the forest!", Session.Get<UILabel>("MessageList(Clone)/Grid/0Message(Clone)/Title").text);
			s.Run("tap MessageList(Clone)/Grid/0Message(Clone)", "tap UI Root/M_Alarm(Clone)/Button", "wait 0.1");
			// 10 + 10 is the user's starting 10 jewels plus the message's reward of 10, which the
			// map label later shows as "20".
			Assert.Equal(10 + 10, user.jewelryCount);
			s.Run("tap UI Root/M_Alarm(Clone)/Close", "tap MessageList(Clone)/Grid/0Message(Clone)/Delete", "wait 0.1");
			// Deleting the message removes it from both the server's list and the client's
			// messageList.
			Assert.Empty(user.messages);
			Assert.Empty(Session.Get<UserInfo>("GameInfo").messageList);
			Assert.Null(Session.Find("MessageList(Clone)/Grid/0Message(Clone)"));

			// The longer wait lets the list finish closing before the test checks that it is gone.
			s.Run("tap MessageList(Clone)/Close", "wait 2.1");
			Assert.Null(Session.Find("MessageList(Clone)"));
			Assert.Equal("20", Session.Get<UILabel>("UI Root/World Map/Status/Jewelry").text);
			Assert.Null(Session.Find("UI Root/World Map/Button - MESSAGE/New"));
		}
	}

	[Fact]
	public void SoundMusicAndVibrationStayOffAfterARestart()
	{
		using (Session s = new Session())
		{
			s.EnterMap();
			// Each of the three toggles is tapped once, which turns it off.
			s.Run("tap UI Root/M_Alarm(Clone)/Close", "tap UI Root/World Map/Button - SETTING",
				"tap SetPref(Clone)/BGM", "tap SetPref(Clone)/Effect Sound", "tap SetPref(Clone)/Vibration", "tap SetPref(Clone)/Close");
			Assert.False(Session.Get<AudioSource>("Sound").isPlaying);

			// After a restart the music is still silent, and all three toggles show their Off
			// child, so the choices persist.
			ToMap(s);
			Assert.False(Session.Get<AudioSource>("Sound").isPlaying);
			s.Run("tap UI Root/World Map/Button - SETTING");
			Assert.NotNull(Session.Find("SetPref(Clone)/BGM/Off"));
			Assert.NotNull(Session.Find("SetPref(Clone)/Effect Sound/Off"));
			Assert.NotNull(Session.Find("SetPref(Clone)/Vibration/Off"));
			// DoVibration's output is caught by swapping Console.Out. The finally puts the real
			// console back even if the call throws, so later output is not lost into the log.
			System.IO.StringWriter log = new System.IO.StringWriter();
			System.IO.TextWriter console = System.Console.Out;
			System.Console.SetOut(log);
			try { CGameSetting.DoVibration(); }
			finally { System.Console.SetOut(console); }
			Assert.DoesNotContain("[vibrate]", log.ToString());

			// Turning BGM back on starts the music again at once.
			s.Run("tap SetPref(Clone)/BGM");
			Assert.True(Session.Get<AudioSource>("Sound").isPlaying);
			Assert.Equal("False", PlayerPrefs.GetString(MJCommonDefine.SETTING_BGM_ON_OFF));
		}
	}

	[Fact]
	public void FacebookConnectGoogleSignOutLogoutAndWithdrawal()
	{
		using (Session s = new Session())
		{
			s.EnterMap();
			string id = PlayerPrefs.GetString("USERID");
			// Connecting Facebook from the settings sends the client back to the intro, and the
			// server marks the user with type "F".
			s.Run("tap UI Root/M_Alarm(Clone)/Close", "tap UI Root/World Map/Button - SETTING", "tap SetPref(Clone)/Facebook", "wait 0.1");
			Assert.Equal("IntroScene", Application.loadedLevelName);
			Assert.Equal("F", s.Server.FindUser(id).type);

			// After logging in again as a linked user, the settings popup no longer shows the
			// Facebook button.
			s.Run("tap UI Root/Start Game", "wait 0.1", "tap UI Root/World Map/Button - ACHIEVEMENT", "tap UI Root/World Map/Button - SETTING");
			Assert.Null(Session.Find("SetPref(Clone)/Facebook"));
			// After Stage2 confirms the Google sign-out, Authenticated is false and its button is
			// gone.
			s.Run("tap SetPref(Clone)/GoogleLogout", "tap Error(Clone)/Stage/Stage2");
			Assert.False(CGameManager.Instance.Authenticated);
			Assert.Null(Session.Find("SetPref(Clone)/GoogleLogout"));
			// A confirmed logout goes back to the intro and sets USERID to "empty".
			s.Run("tap SetPref(Clone)/Logout", "tap Error(Clone)/Stage/Stage2");
			Assert.Equal("IntroScene", Application.loadedLevelName);
			Assert.Equal("empty", PlayerPrefs.GetString("USERID"));
			Assert.NotNull(Session.Find("UI Root/Intro/Login Choice"));

			// Putting the saved id back and calling ToMap logs in as the same user again without
			// the login form.
			PlayerPrefs.SetString("USERID", id);
			PlayerPrefs.Save();
			ToMap(s);
			// The wait of 0.4 lets the withdrawal request answer before its message is read.
			s.Run("tap UI Root/World Map/Button - SETTING", "tap SetPref(Clone)/Withdraw", "tap Error(Clone)/Stage/Stage2", "wait 0.4");
			Assert.Equal("popup_memberout", Session.Get<UILabel>("Error(Clone)/Message").text);
			s.Run("tap Error(Clone)/Default/OK", "wait 0.1");
			Assert.Equal("IntroScene", Application.loadedLevelName);
			// After the OK, the server has deleted the user and the client is back on the intro
			// with USERID reset.
			Assert.Null(s.Server.FindUser(id));
			Assert.Equal("empty", PlayerPrefs.GetString("USERID"));
		}
	}

	[Fact]
	public void FacebookIdHeldByAnotherUserByAUserWhoLeftOrAlreadyLinked()
	{
		using (Session s = new Session())
		{
			s.EnterMap();
			// holder is the user whose account the first Facebook tap links.
			string holder = PlayerPrefs.GetString("USERID");
			s.Run("tap UI Root/M_Alarm(Clone)/Close", "tap UI Root/World Map/Button - SETTING", "tap SetPref(Clone)/Facebook", "wait 0.1");
			// A second user is made directly on the server, and its id is read from the user.id
			// field of the join reply.
			string joined = s.Post("join", new Dictionary<string, string> { { "name", "Other" }, { "email", "o@x.com" }, { "pw", "pw2" }, { "male", "1" } });
			string other = JsonDocument.Parse(joined).RootElement.GetProperty("user").GetProperty("id").GetString();
			s.Post("gameResult", new Dictionary<string, string> { { "userid", other }, { "stage", "0" }, { "star", "3" }, { "seed", "0" }, { "episode", "1" },
				{ "result", "win" }, { "stagelevel", "beginner" }, { "gamelevel", "easy" }, { "name", "Other" }, { "male", "M" } });

			// "100": the player may sign in as the user who holds the facebook id
			PlayerPrefs.SetString("USERID", other);
			PlayerPrefs.Save();
			// The client now runs as the other user, while holder still owns the Facebook id.
			ToMap(s);
			s.Run("tap UI Root/World Map/Button - SETTING", "tap SetPref(Clone)/Facebook", "wait 0.1");
			Assert.Equal("error_message_use_facebookid", Session.Get<UILabel>("Error(Clone)/Message").text);
			// Accepting with Stage2 signs in as the holder: the intro reloads and USERID becomes
			// holder's id.
			s.Run("tap Error(Clone)/Stage/Stage2");
			Assert.Equal("IntroScene", Application.loadedLevelName);
			Assert.Equal(holder, PlayerPrefs.GetString("USERID"));

			// "300": that user has left
			s.Post("memberout", new Dictionary<string, string> { { "userid", holder } });
			PlayerPrefs.SetString("USERID", other);
			PlayerPrefs.Save();
			ToMap(s);
			s.Run("tap UI Root/World Map/Button - SETTING", "tap SetPref(Clone)/Facebook", "wait 0.1");
			Assert.Equal("error_message_out_user", Session.Get<UILabel>("Error(Clone)/Message").text);
			// Here the OK keeps the player on the map instead of going back to the intro.
			s.Run("tap Error(Clone)/Default/OK");
			Assert.Equal("menuScene", Application.loadedLevelName);

			// "400": the user was linked meanwhile (another device)
			s.Post("connectfacebook", new Dictionary<string, string> { { "userid", other }, { "email", "o@x.com" }, { "id", "fb-other" }, { "name", "Other" } });
			// The settings popup is still open after the OK, so Facebook is tapped again directly.
			s.Run("tap SetPref(Clone)/Facebook", "wait 0.1");
			Assert.Equal("error_message_connect_is_facebookuser", Session.Get<UILabel>("Error(Clone)/Message").text);
			s.Run("tap Error(Clone)/Default/OK");
			Assert.Equal("IntroScene", Application.loadedLevelName);
		}
	}

	[Fact]
	public void PickingASchoolCertifiesItAndAddsTheReward()
	{
		using (Session s = new Session())
		{
			s.EnterMap();
			string id = PlayerPrefs.GetString("USERID");
			// Question opens the school help alert, and its Close removes the alert again.
			s.Run("tap UI Root/M_Alarm(Clone)/Close", "tap UI Root/World Map/Map/Infinite Flag", "tap SchoolSelectList(Clone)/Question",
				"tap UI Root/schoolQuestionAlert(Clone)/Close");
			Assert.Null(Session.Find("UI Root/schoolQuestionAlert(Clone)"));

			s.Run("tap " + Row, "wait 0.1", "tap " + Row, "wait 0.1", "tap " + Row, "wait 0.1");
			Assert.Equal("종로구", Session.Get<UILabel>("SchoolSelectList(Clone)/Form3/Label").text);
			s.Run("tap " + Row, "tap SchoolSelectList(Clone)/Select");
			// Select asks to confirm, showing the name of the school picked.
			Assert.Equal("햇살초등학교", Session.Get<UILabel>("UI Root/SchoolConfirmAlert(Clone)/School").text);
			// Yes certifies the school on the server as code "101" and adds 10 jewels to the
			// starting 10.
			s.Run("tap UI Root/SchoolConfirmAlert(Clone)/Yes", "wait 0.1", "tap UI Root/SchoolConfirmReward(Clone)/OK", "wait 0.2");
			User user = s.Server.FindUser(id);
			Assert.Equal("101", user.schoolCode);
			Assert.Equal(10 + 10, user.jewelryCount);
			Assert.Equal("햇살초등학교", Session.Get<UserInfo>("GameInfo").schoolName);

			// Closing the contest guide that follows also closes the picker, and the map shows the
			// new jewel count.
			s.Run("tap InfiniteModeGuide(Clone)/Close", "wait 0.2");
			Assert.Null(Session.Find("SchoolSelectList(Clone)"));
			Assert.Equal("20", Session.Get<UILabel>("UI Root/World Map/Status/Jewelry").text);
		}
	}

	[Fact]
	public void TheContestGuideShowsTheRankingAndStartsTheInfiniteStage()
	{
		using (Session s = new Session())
		{
			s.EnterMap();
			string id = PlayerPrefs.GetString("USERID");
			// Posting the school and a score of 500 before the restart gives the client a ranked
			// school to show.
			s.Post("school", new Dictionary<string, string> { { "userid", id }, { "schoolcode", "102" } });
			s.Post("infiniteresult", new Dictionary<string, string> { { "userid", id }, { "score", "500" } });
			ToMap(s);
			s.Run("tap UI Root/World Map/Map/Infinite Flag", "wait 0.1");

			// Only the fixed prefix is checked, since the count of days after it depends on the
			// current date.
			Assert.StartsWith("대회종료 D-", Session.Get<UILabel>("InfiniteModeGuide(Clone)/D-Day").text);
			Assert.Equal("1", Session.Get<UILabel>("InfiniteModeGuide(Clone)/My School/Ranking").text);
			// The player is the only scorer of the school, so its ratio is 100%.
			Assert.Equal("100%", Session.Get<UILabel>("InfiniteModeGuide(Clone)/My Ratio").text);
			const string first = "InfiniteModeGuide(Clone)/Ranking Scroll/RankingGrid/000RankingSchool(Clone)";
			Assert.Equal("푸른숲초등학교", Session.Get<UILabel>(first + "/Name").text);
			Assert.Equal("500", Session.Get<UILabel>(first + "/Point").text);
			Assert.NotNull(Session.Find(first + "/Medal1"));
			Assert.Equal("1위", Session.Get<UILabel>("UI Root/RankingUpCongratulation(Clone)/Ranking").text);
			// The congratulation popup closes by itself within five seconds.
			s.Run("wait 5");
			Assert.Null(Session.Find("UI Root/RankingUpCongratulation(Clone)"));

			s.Run("tap InfiniteModeGuide(Clone)/Start");
			// Start sets the stage id to "14", and StageScene loads only once the end gate's
			// animation event is sent by hand.
			Assert.Equal("14", Session.Get<UserInfo>("GameInfo").getStageId());
			s.Run("send EndGate(Clone)/Gate GateEndAnimationEvent");
			Assert.Equal("StageScene", Application.loadedLevelName);
		}
	}

	[Fact]
	public void AStageWithABehindStoryShowsItsPages()
	{
		using (Session s = new Session())
		{
			s.EnterMap();
			// A recorded win on stage 1 lets that stage's list be opened from the map.
			s.Post("gameResult", new Dictionary<string, string> { { "userid", PlayerPrefs.GetString("USERID") }, { "stage", "1" }, { "star", "3" }, { "seed", "0" },
				{ "episode", "1" }, { "result", "win" }, { "stagelevel", "beginner" }, { "gamelevel", "easy" }, { "name", "Tester" }, { "male", "M" } });
			ToMap(s);
			s.Run("tap UI Root/World Map/Map/1", "tap StageList(Clone)/StageListGrid/0StageListIcon(Clone)");
			Assert.NotNull(Session.Find("UI Root/Stage Guide"));
			// The first stage icon opens the stage guide together with its behind-story pages.
			Assert.Equal("BehindStory_ThaiStory_01", Session.Get<UISprite>("BehindStory(Clone)/Page/0").spriteName);
			// Next fades page 0 out to alpha 0 and brings page 1 to alpha 1.
			s.Run("tap BehindStory(Clone)/Next", "wait 0.1");
			Assert.Equal(0f, Session.Get<UISprite>("BehindStory(Clone)/Page/0").alpha);
			Assert.Equal(1f, Session.Get<UISprite>("BehindStory(Clone)/Page/1").alpha);
			// Skip fades out both the current page and the Skip button itself. Tapping the
			// background then closes the story.
			s.Run("tap BehindStory(Clone)/Skip", "wait 0.1");
			Assert.Equal(0f, Session.Get<UISprite>("BehindStory(Clone)/Page/1").alpha);
			Assert.Equal(0f, Session.Get<UISprite>("BehindStory(Clone)/Skip").alpha);
			s.Run("tap BehindStory(Clone)/Background");
			Assert.Null(Session.Find("BehindStory(Clone)"));

			// The second stage becomes the selected one (id "2") and opens with no behind story.
			s.Run("tap UI Root/Stage Guide/Close", "tap UI Root/World Map/Map/1", "tap StageList(Clone)/StageListGrid/1StageListIcon(Clone)");
			Assert.Equal("2", Session.Get<UserInfo>("GameInfo").getStageId());
			Assert.Null(Session.Find("BehindStory(Clone)"));
		}
	}
}
