/*
 * Drives the hero book, the older hero list and the gold-bean and jewel shops through UI taps, and
 * checks labels on screen against the user record the test server keeps. Each test opens a
 * Session, which is disposed at the end, and reaches the world map first. Enter edits the server's
 * user and then restarts the client, so that what the client shows at start comes from that
 * changed record. Home reads the same record through the server's home answer, so the client's
 * labels can be set beside the server's stored values.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// The hero book (CHeroBookMgr), the older hero list (CHeroMgr) and the gold-bean and jewel shops on the world map,
// from the host's start against the server stand-in.
public class HeroShopTests
{
	const string Book = "HeroBookPref(Clone)/";

	// A player on the world map again after the test changed the server's user.
	static User Enter(Session s, Action<User> change)
	{
		s.EnterMap();
		// The user is looked up by the id the client stored in PlayerPrefs, so edits to it land on
		// the record the server answers with.
		User user = s.Server.FindUser(PlayerPrefs.GetString("USERID"));
		change(user);
		// A change made while the client is running is not shown until the restart, because the
		// world map loaded from the earlier home answer.
		s.Restart();
		// The short waits let the restarted scene load and then let the start request come back
		// before the caller taps again.
		s.Run("wait 0.1", "tap UI Root/Start Game", "wait 0.1");
		return user;
	}

	/// <summary>
	/// Throws from Session.Get if no UILabel is at the path, so a missing label fails the test as
	/// well.
	/// </summary>
	static string Text(string path) { return Session.Get<UILabel>(path).text; }

	// What the server's home answer says of the user now.
	static string Home(Session s, User user, string key)
	{
		// Values come back as plain strings without separators ("2000"), unlike the book's labels
		// ("2,000").
		return (string)((Dictionary<string, object>)s.Server.HomeAnswer(user)["user"])[key];
	}

	[Fact]
	public void TheBookShowsEachHerosStatsSkillsAndPrice()
	{
		using (Session s = new Session())
		{
			s.EnterMap();
			// The alarm popup shown on entering the map is closed first, or the tap on the HERO
			// button would not reach the map.
			s.Run("tap UI Root/M_Alarm(Clone)/Close", "tap UI Root/World Map/Button - HERO");
			// The world map is taken away while the book is open and comes back only when the book
			// closes (see the last asserts).
			Assert.Null(Session.Find("UI Root/World Map"));
			Assert.Equal("레드우드", Text(Book + "Name"));
			Assert.Equal("menu_hero_dmg16", Text(Book + "Skill1/Info"));
			Assert.Equal("menu_hero_slow40\nmenu_hero_duration4.5", Text(Book + "Skill2/Info"));
			Assert.Equal("300", Text(Book + "Skill1/Upgrade/Price"));
			Assert.NotNull(Session.Find(Book + "Using"));
			Assert.NotNull(Session.Find(Book + "Select"));
			// Hero 1 is already in use, so it shows Using and Select and has no Buy button.
			Assert.Null(Session.Find(Book + "Buy"));

			s.Run("tap " + Book + "Heroes/HERO2");
			Assert.Equal("소미", Text(Book + "Name"));
			Assert.Equal("menu_hero_dmg30", Text(Book + "Skill2/Info"));
			Assert.Equal("menu_hero_adddmg5\nmenu_hero_duration_dmg4", Text(Book + "Skill3/Info"));
			// Power/3 present and Power/4 absent means hero 2 shows exactly three power marks.
			Assert.NotNull(Session.Find(Book + "Power/3"));
			Assert.Null(Session.Find(Book + "Power/4"));
			// While hero 2 is still locked its price is 30 jewels; once unlocked it costs 3000
			// beans (next test).
			Assert.Equal("30", Text(Book + "Buy/Price"));
			Assert.Equal("menu_herobook_goal_prefix3menu_herobook_goal_postfix", Text(Book + "Buy/Info2"));
			Assert.Null(Session.Find(Book + "Select"));
			// A hero that is not owned has no upgrade buttons on its skills.
			Assert.Null(Session.Find(Book + "Skill1/Upgrade"));

			s.Run("tap " + Book + "Close");
			Assert.Null(Session.Find("HeroBookPref(Clone)"));
			Assert.NotNull(Session.Find("UI Root/World Map"));
		}
	}

	[Fact]
	public void ASelectedHeroBecomesTheOnlyOneInUse()
	{
		using (Session s = new Session())
		{
			// The server marks hero 2 as bought before restart, so the book shows Not Using for it
			// instead of a Buy button.
			User user = Enter(s, u => u.heroes["2"].buy = true);
			s.Run("tap UI Root/World Map/Button - HERO", "tap " + Book + "Heroes/HERO2");
			Assert.NotNull(Session.Find(Book + "Not Using"));
			s.Run("tap " + Book + "Select", "wait 0.1");

			Assert.NotNull(Session.Find(Book + "Using"));
			// Selected and unselected heroes share one sprite name and differ only by the
			// "_disable" suffix.
			Assert.Equal("gui_hero book_selected_ko_btn", Session.Get<UISprite>(Book + "Heroes/HERO2/Selected").spriteName);
			Assert.Equal("gui_hero book_selected_ko_btn_disable", Session.Get<UISprite>(Book + "Heroes/HERO1/Selected").spriteName);
			// The black screen has to be gone, which shows the overlay came down once the select
			// request answered.
			Assert.Null(Session.Find(Book + "Black Screen"));
			Assert.True(user.heroes["2"].select);
			Assert.False(user.heroes["1"].select);
		}
	}

	[Fact]
	public void AHeroIsBoughtWithBeansOnceUnlockedOrWithJewelsAndAShortPurseOffersTheShop()
	{
		using (Session s = new Session())
		{
			User user = Enter(s, u =>
			{
				u.seedCount = 5000;
				u.jewelryCount = 60;
				// Both sendtree posts go to the server before the restart, so they are part of the
				// home answer that raises the player to level 3.
				for (int i = 0; i < 2; i++)
					s.Post("sendtree", new Dictionary<string, string> { { "userid", u.id }, { "stage", "1" }, { "name", "Tree" }, { "male", "M" }, { "stageLevel", "beginner" }, { "schoolCode", "" } });
			});
			// Level 3 unlocks hero 2: its popup opens the book.
			Assert.Equal("popup_herounlock", Text("HeroPopup(Clone)/Message"));
			s.Run("tap HeroPopup(Clone)/OK", "tap " + Book + "Heroes/HERO2");
			// 5000 beans less the 3000 price leaves 2000, which is what the label and the server
			// both show after buying.
			Assert.Equal("3000", Text(Book + "Buy/Price"));
			s.Run("tap " + Book + "Buy", "wait 0.1");
			Assert.Equal("popup_heropurchase_prefix소미popup_heropurchase_postfix", Text("HeroPopup(Clone)/Message"));
			Assert.Equal("2,000", Text(Book + "Status/Bean"));
			Assert.Equal("2000", Home(s, user, "seed_count"));
			// No closes the purchase popup without selecting, so hero 2 is owned but not in use
			// and shows Select.
			s.Run("tap HeroPopup(Clone)/No");
			Assert.NotNull(Session.Find(Book + "Select"));

			// Hero 3 is still locked at level 3: it costs jewels.
			s.Run("tap " + Book + "Heroes/HERO3");
			// 60 jewels less the 50 price leaves 10.
			Assert.Equal("50", Text(Book + "Buy/Price"));
			s.Run("tap " + Book + "Buy", "wait 0.1");
			Assert.Equal("10", Text(Book + "Status/Jewelry"));
			Assert.Equal("10", Home(s, user, "jewelry_count"));
			Assert.True(user.heroes["3"].buy);
			// The purchase popup's OK puts the new hero in use.
			s.Run("tap HeroPopup(Clone)/OK", "wait 0.1");
			Assert.NotNull(Session.Find(Book + "Using"));
			Assert.True(user.heroes["3"].select);

			// Hero 4 costs more than the 10 jewels left, so the purchase is refused before the
			// server records it.
			s.Run("tap " + Book + "Heroes/HERO4", "tap " + Book + "Buy", "wait 0.1");
			Assert.Equal("popup_getjewerly", Text("Error(Clone)/Message"));
			Assert.False(user.heroes["4"].buy);
			// Stage2 on the error popup opens the shop for the currency that ran short: jewels
			// here, beans in the skill test.
			s.Run("tap Error(Clone)/Stage/Stage2");
			Assert.NotNull(Session.Find("Jewelry(Clone)"));
			Assert.Null(Session.Find(Book + "Black Screen"));
		}
	}

	[Fact]
	public void ASkillUpgradeRaisesLevelStatsAndPriceUntilTheBeansRunShort()
	{
		using (Session s = new Session())
		{
			s.EnterMap();
			User user = s.Server.FindUser(PlayerPrefs.GetString("USERID"));
			// Skill 1 starts at level 1 with an upgrade price of 300 beans; the start purse is
			// 1100, so this upgrade leaves 800.
			s.Run("tap UI Root/M_Alarm(Clone)/Close", "tap UI Root/World Map/Button - HERO", "tap " + Book + "Skill1/Upgrade", "wait 0.1");
			Assert.Equal("Lv.2", Text(Book + "Skill1/Level"));
			Assert.Equal("menu_hero_dmg18", Text(Book + "Skill1/Info"));
			// Each level adds 100 to the price (300, 400, 500) and 2 to the damage (16, 18, 20).
			Assert.Equal("400", Text(Book + "Skill1/Upgrade/Price"));
			Assert.Equal("800", Text(Book + "Status/Bean"));
			s.Run("tap " + Book + "Skill1/Upgrade", "wait 0.1");
			Assert.Equal("Lv.3", Text(Book + "Skill1/Level"));
			Assert.Equal("500", Text(Book + "Skill1/Upgrade/Price"));
			Assert.Equal("400", Home(s, user, "seed_count"));

			// The third upgrade costs 500 and the purse holds 400, so it is refused and the level
			// on the server stays 3.
			s.Run("tap " + Book + "Skill1/Upgrade", "wait 0.1");
			Assert.Equal("popup_getseed", Text("Error(Clone)/Message"));
			s.Run("tap Error(Clone)/Stage/Stage2");
			Assert.NotNull(Session.Find("GoldBean(Clone)"));
			Assert.Equal(3, user.heroes["1"].skillLevels[0]);

			// The home answer brings the raised skill back.
			s.Restart();
			// After the restart the book's level, damage and beans all come from the home answer.
			s.Run("wait 0.1", "tap UI Root/Start Game", "wait 0.1", "tap UI Root/World Map/Button - HERO");
			Assert.Equal("Lv.3", Text(Book + "Skill1/Level"));
			Assert.Equal("menu_hero_dmg20", Text(Book + "Skill1/Info"));
			Assert.Equal("400", Text(Book + "Status/Bean"));
		}
	}

	[Fact]
	public void GoldBeansAreBoughtWithJewelsAndShortJewelsOpenTheJewelShop()
	{
		using (Session s = new Session())
		{
			s.EnterMap();
			User user = s.Server.FindUser(PlayerPrefs.GetString("USERID"));
			// Here the alarm's own Button is tapped before Close, and this test then sees 20
			// jewels where the jewel-shop tests see 10.
			s.Run("tap UI Root/M_Alarm(Clone)/Button", "wait 0.1", "tap UI Root/M_Alarm(Clone)/Close", "tap UI Root/World Map/Button - HERO", "tap " + Book + "Status/Add Bean");
			Assert.Null(Session.Find("HeroBookPref(Clone)"));
			Assert.Equal("1,100", Text("GoldBean(Clone)/Bean"));
			Assert.Equal("20", Text("GoldBean(Clone)/Jewelry"));
			s.Run("tap GoldBean(Clone)/Pack1");
			// Pack1 only asks to confirm; nothing is spent until Stage2 is tapped.
			Assert.Equal("popup_buyseed_prefix10000popup_buyseed_post", Text("Error(Clone)/Message"));
			s.Run("tap Error(Clone)/Stage/Stage2", "wait 0.1");
			// Pack1 trades 10 jewels for 10000 beans: 1100 becomes 11100 and 20 becomes 10.
			Assert.Equal("11,100", Text("GoldBean(Clone)/Bean"));
			Assert.Equal("10", Text("GoldBean(Clone)/Jewelry"));
			Assert.Equal("11100", Home(s, user, "seed_count"));
			Assert.Equal("10", Home(s, user, "jewelry_count"));

			s.Run("tap GoldBean(Clone)/Pack2");
			Assert.Equal("popup_getjewerly", Text("Error(Clone)/Message"));
			// Closing the jewel shop goes back to the hero book, not to the gold-bean shop, and
			// the book shows the new counts.
			s.Run("tap Error(Clone)/Stage/Stage2", "tap Jewelry(Clone)/Close");
			Assert.Null(Session.Find("GoldBean(Clone)"));
			Assert.Equal("11,100", Text(Book + "Status/Bean"));
			Assert.Equal("10", Text(Book + "Status/Jewelry"));
		}
	}

	[Fact]
	public void AJewelPurchaseTheStoreRefusesLowersTheOverlay()
	{
		using (Session s = new Session())
		{
			s.EnterMap();
			User user = s.Server.FindUser(PlayerPrefs.GetString("USERID"));
			s.Run("tap UI Root/M_Alarm(Clone)/Close", "tap UI Root/World Map/Button - HERO", "tap " + Book + "Status/Add Jewelry");
			Assert.Equal("1,100", Text("Jewelry(Clone)/Pack1/Price"));
			Assert.Equal("33,000", Text("Jewelry(Clone)/Pack5/Price"));
			// No purchase was approved first, so the store refuses; the overlay must come down, no
			// error popup shows, and the count stays at 10.
			s.Run("tap Jewelry(Clone)/Pack1", "wait 0.1");
			Assert.Null(Session.Find("Jewelry(Clone)/Black Screen"));
			Assert.Null(Session.Find("JewelryError(Clone)"));
			Assert.Equal("10", Text("Jewelry(Clone)/Jewelry"));
			Assert.Equal(10, user.jewelryCount);
		}
	}

	[Fact]
	public void APaidJewelPurchaseReachesTheServerAndALostAnswerIsRetried()
	{
		using (Session s = new Session())
		{
			s.EnterMap();
			User user = s.Server.FindUser(PlayerPrefs.GetString("USERID"));
			s.Run("tap UI Root/M_Alarm(Clone)/Close", "tap UI Root/World Map/Button - HERO", "tap " + Book + "Status/Add Jewelry");
			// An approval applies to the next purchase only, so it is set again before the second
			// buy.
			Unibiller.ApproveNextPurchase();
			s.Run("tap Jewelry(Clone)/Pack2", "wait 0.1");
			// Pack2 lifts the count from 10 to 65; Pack1 later adds 10 more, giving 75.
			Assert.Equal("65", Text("Jewelry(Clone)/Jewelry"));
			Assert.Equal("65", Home(s, user, "jewelry_count"));
			Assert.Null(Session.Find("Jewelry(Clone)/Black Screen"));

			// The server cannot be reached: the order is kept by the error popup and sent again.
			MJCommonDefine.API_ADDR = "http://127.0.0.1:1/";
			Unibiller.ApproveNextPurchase();
			s.Run("tap Jewelry(Clone)/Pack1", "wait 0.5");
			Assert.Equal("error_message_buyseed", Text("JewelryError(Clone)/Message"));
			// The address is put back before Retry; otherwise the retry would fail the same way.
			MJCommonDefine.API_ADDR = s.Server.BaseUrl;
			s.Run("tap JewelryError(Clone)/Retry", "wait 0.1");
			Assert.Null(Session.Find("JewelryError(Clone)"));
			Assert.Equal("75", Text("Jewelry(Clone)/Jewelry"));
			Assert.Equal(75, user.jewelryCount);
			// Only two purchases are on the server, so the request that failed left no record and
			// the retry added exactly one.
			Assert.Equal(2, user.purchases.Count);
		}
	}

	[Fact]
	public void TheOlderHeroListShowsTheTappedHeroAndRefusesALockedOne()
	{
		using (Session s = new Session())
		{
			s.EnterMap();
			// The older list is opened by sending openHeroBook to the world map instead of tapping
			// a button.
			s.Run("tap UI Root/M_Alarm(Clone)/Close", "send UI Root/World Map openHeroBook");
			Assert.Equal("레드우드", Text("UI Root/Hero Book/Name"));
			Assert.NotNull(Session.Find("UI Root/Hero Book/Selected"));
			Assert.NotNull(Session.Find("UI Root/Hero Book/Heroes/HERO1/Selected"));
			Assert.NotNull(Session.Find("UI Root/Hero Book/Heroes/HERO2/Lock Close"));

			s.Run("tap UI Root/Hero Book/Heroes/HERO2");
			Assert.Equal("소미", Text("UI Root/Hero Book/Name"));
			Assert.Equal("공격력 :30", Text("UI Root/Hero Book/Skill2/Info"));
			Assert.Equal("3000", Text("UI Root/Hero Book/Buy/Price"));
			Assert.Null(Session.Find("UI Root/Hero Book/Select"));
			// Buying the locked hero 2 from the older list is refused with a message on the error
			// popup.
			s.Run("tap UI Root/Hero Book/Buy");
			Assert.Equal("아직 Somi은(는) 구입할 수 없습니다. 구입을 위해서는 별을 3개 이상 수집하세요.", Text("Error(Clone)/Message"));
		}
	}
}
