/*
 * Drives the game's start through a Session, which runs scripted steps (tap, type, wait, key)
 * against named scene objects and exposes the server's user records. Each test opens its own
 * Session in a using block, so it is disposed when the test ends. Tests that log in a second time
 * first write "empty" into the saved USERID and then call Restart, so that the intro offers the
 * login choice again. Results are read from UI labels, from the GameInfo object's UserInfo and
 * from the server's User.
 */
using UnityEngine;
using Xunit;

// The start, the loading scene and the login screen (titleMgr) against the server stand-in.
public class IntroTests
{
	[Fact]
	public void StartLoadsTheBundleThenOffersTheLoginChoice()
	{
		using (Session s = new Session())
		{
			// A new session lands on the intro with the login choice shown and the loading object
			// already gone.
			Assert.Equal("IntroScene", Application.loadedLevelName);
			Assert.NotNull(Session.Find("UI Root/Intro/Login Choice"));
			Assert.Null(Session.Find("Loading"));
			// Load returns an asset for a path the bundle holds and null for one it does not.
			Assert.NotNull(CAssetbundle.Load("Menu/Sounds/MapMusic"));
			Assert.Null(CAssetbundle.Load("Elsewhere/Nothing"));
		}
	}

	[Fact]
	public void JoinThenLoginRefusesAWrongPasswordAndTheHomeFillsUserInfo()
	{
		using (Session s = new Session())
		{
			s.Join("Tester", "t@x.com", "pw1");
			Assert.NotNull(Session.Find("UI Root/Start Game"));

			// "empty" is the value a logout leaves in USERID, so after a Restart the intro asks
			// for a login instead of going on as the joined user.
			PlayerPrefs.SetString("USERID", "empty");
			PlayerPrefs.Save();
			s.Restart();
			// The wait gives the login request time to answer before the error popup's label is
			// read.
			s.Run("tap UI Root/Intro/Login Choice/Email Login", "type UI Root/Log in/Email t@x.com", "type UI Root/Log in/Password wrong", "tap UI Root/Log in/OK", "wait 0.1");
			Assert.Equal("error_message_login", Session.Get<UILabel>("Error(Clone)/Message").text);
			// Only the password is typed again; the email field keeps the text typed before.
			s.Run("tap Error(Clone)/Default/OK", "type UI Root/Log in/Password pw1", "tap UI Root/Log in/OK", "wait 0.1");

			UserInfo user = Session.Get<UserInfo>("GameInfo");
			Assert.Equal("Tester", user.getUserName());
			Assert.Equal("t@x.com", user.getUserEmail());
			// A freshly joined user holds six heroes with the first selected, and stage group "1"
			// holds three entries.
			Assert.Equal(6, user.heroList.Count);
			Assert.True(user.heroList[0].heroSelect);
			Assert.Equal(3, user.stageGroupDic["1"].Count);
			Assert.NotNull(Session.Find("UI Root/Start Game"));
		}
	}

	[Fact]
	public void ATapUnticksTheMaleBoxOfTheJoinForm()
	{
		using (Session s = new Session())
		{
			// One tap on the ticked Male box leaves it unticked, so the joined user is stored as
			// "F".
			s.Run("tap UI Root/Intro/Login Choice/Join", "tap UI Root/Sign in/Male");
			s.Join("Girl", "g@x.com", "pw1");
			Assert.Equal("F", s.Server.FindUser(PlayerPrefs.GetString("USERID")).male);
		}
	}

	[Fact]
	public void GuestAndFacebookLoginEachMakeTheirUser()
	{
		using (Session s = new Session())
		{
			s.Run("tap UI Root/Intro/Login Choice/Guest", "wait 0.1");
			Assert.Equal("G", Session.Get<UserInfo>("GameInfo").userType);
			PlayerPrefs.SetString("USERID", "empty");
			PlayerPrefs.Save();
			s.Restart();
			s.Run("tap UI Root/Intro/Login Choice/Facebook", "wait 0.1");
			Assert.Equal("F", Session.Get<UserInfo>("GameInfo").userType);
			Assert.NotNull(Session.Find("UI Root/Start Game"));
		}
	}

	[Fact]
	public void ANicknameIsAskedBeforeTheGameAndAnEmptyOneIsRefused()
	{
		using (Session s = new Session())
		{
			// Tapping OK with the name field left empty keeps the nickname popup open and shows
			// its error.
			s.Run("tap UI Root/Intro/Login Choice/Guest", "wait 0.1", "tap UI Root/Start Game", "tap MakeNickName(Clone)/OK");
			Assert.Equal("namecheck_enter_name", Session.Get<UILabel>("MakeNickName(Clone)/Error").text);
			s.Run("type MakeNickName(Clone)/Name Sprout", "tap MakeNickName(Clone)/OK", "wait 0.1");
			Assert.Null(Session.Find("MakeNickName(Clone)"));
			Assert.Equal("Sprout", Session.Get<UserInfo>("GameInfo").getUserName());
		}
	}

	[Fact]
	public void ANewPlayerSeesTheProloguePages()
	{
		using (Session s = new Session())
		{
			s.Join("Tester", "t@x.com", "pw1");
			s.Run("tap UI Root/Start Game");
			UILabel message = Session.Get<UILabel>("UI Root/Tutorial Story/Message");
			Assert.Equal("Long ago the forest covered the whole land.", message.text);
			s.Run("tap UI Root/Tutorial Story/Next");
			Assert.Equal("People cut the trees, one by one.", message.text);
		}
	}

	[Fact]
	public void TheBackKeyOnTheIntroAsksToQuit()
	{
		using (Session s = new Session())
		{
			// On the intro, the escape key opens the quit popup, and its Stage2 button confirms
			// the quit.
			s.Run("key escape");
			Assert.Equal("error_quit", Session.Get<UILabel>("Error(Clone)/Message").text);
			s.Run("tap Error(Clone)/Stage/Stage2");
			Assert.True(s.Player.Quit);
		}
	}
}
