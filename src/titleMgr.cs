/*
 * Login, join, guest and Facebook answers, and the home answer, arrive as JSON text in
 * getLoginRequestData, getJoinRequestData and getHomeRequestData. Each is read with CMiniJSON and
 * cast to the shape the server sends, where error.error_code "000" means success; a missing key or
 * a value of another type throws. The home answer becomes hero, stage and message objects through
 * the static parse helpers, and all of it goes to UserInfo in one setUserInfo call. request and
 * userInfo are found in Start, so every handler needs Start to have run first.
 */
using UnityEngine;
using System.Collections.Generic;
using CMiniJSON;

/// <summary>
/// The login screen manager on the IntroScene object named "titileMgr". A player who logged in
/// before (PlayerPrefs USERID) goes straight to the home request; otherwise the intro offers email
/// login, join, guest and Facebook login. Every login ends in the home request, whose answer fills
/// UserInfo; the start button then asks for a nickname if the player has none, and goes on to the
/// prologue (CITutorialStory) for a new player, or to the world map.
/// </summary>
public class titleMgr : MonoBehaviour {

	public GameObject loginChoice;				// 로그인 방법 선택
	public GameObject loginPanel;				// "Log in"
	public GameObject joinPanel;				// "Sign in"
	public GameObject prologue;					// CITutorialStory
	public FillLoadingBar loadingBar;
	public UIInput loginEmail;
	public UIInput loginPassword;
	public UIInput joinName;
	public UIInput joinEmail;
	public UIInput joinPassword;
	public UIToggle joinMale;

	protected TPIntroRequest request;
	protected UserInfo userInfo;

	void Start () {
		request = GameObject.Find("Request").GetComponent<TPIntroRequest>();
		userInfo = GameObject.Find("GameInfo").GetComponent<UserInfo>();

		// "empty" is both the default for a missing key and the value written after a failed home
		// request, so in either case the player stays on the login choice.
		string userId = PlayerPrefs.GetString("USERID", "empty");
		if(userId != "empty") {
			userInfo.setUserId(userId);
			getHomeInfoLoad();
		}
	}

	// 이메일 회원 로그인
	public void login_tp3()
	{
		loginPanel.SetActive(true);
	}

	public void openJoin()
	{
		joinPanel.SetActive(true);
	}

	public void login()
	{
		request.login(gameObject, loginEmail.value, loginPassword.value);
	}

	public void join()
	{
		request.join(gameObject, joinName.value, joinEmail.value, joinPassword.value, joinMale.value);
	}

	public void loginGuest()
	{
		// The guest is keyed by SystemInfo.deviceUniqueIdentifier, so the same device asks for the
		// same guest each time.
		request.loginguest(gameObject, SystemInfo.deviceUniqueIdentifier);
	}

	public void loginFacebook()
	{
		FB.Login("email", facebookLoginCallback);
	}

	void facebookLoginCallback(FBResult result)
	{
		// A failed or cancelled Facebook login does nothing here: no message is shown and the
		// login choice stays open.
		if(result.Error == null && FB.IsLoggedIn) {
			FB.API("me", Facebook.HttpMethod.GET, facebookMeCallback);
		}
	}

	void facebookMeCallback(FBResult result)
	{
		Dictionary<string, object> me = Json.Deserialize(result.Text) as Dictionary<string, object>;
		// Deserialize gives null for text that is not JSON, and the as cast gives null for JSON
		// that is not an object, so both end in the network error.
		if(result.Error != null || me == null) {
			CErrorPage.PopUp(Localization.Get("error_network"), "Default", this);
			return;
		}
		// Without an email, the Facebook id is sent as the email too; {"id":"42","name":"A"} logs
		// in with email "42", id "42" and name "A". A missing name throws.
		string email = me.ContainsKey("email") ? me["email"].ToString() : me["id"].ToString();
		request.loginfacebook(gameObject, email, me["id"].ToString(), me["name"].ToString());
	}

	public void getLoginRequestData(string text)
	{
		// Login and join answers have the same shape, so both go through userRequestData.
		userRequestData(text);
	}

	public void getJoinRequestData(string text)
	{
		userRequestData(text);
	}

	// 로그인, 가입 결과: "100" 이미 쓰는 이메일(페이스북은 이메일 회원), "200" 이메일이나 비밀번호 틀림
	void userRequestData(string text)
	{
		// TPIntroRequest has already shown the network error.
		if(text == "error") {
			return;
		}
		// Any text other than "error" must be a JSON object holding error.error_code, or the cast
		// and lookups throw.
		Dictionary<string, object> jsonFullDic = (Dictionary<string, object>)Json.Deserialize(text);
		string errorCode = ((Dictionary<string, object>)jsonFullDic["error"])["error_code"].ToString();

		if(errorCode == "000") {
			Dictionary<string, object> userDic = (Dictionary<string, object>)jsonFullDic["user"];
			userInfo.setUserType(userDic["type"].ToString());
			userInfo.setUserId(userDic["id"].ToString());
			userInfo.setUserEmail(userDic["email"].ToString());
			userInfo.setUserName(userDic["name"].ToString());
			userInfo.setJoinDate(userDic["join_date"].ToString());
			// Both panels are closed because this handler serves login and join alike.
			loginPanel.SetActive(false);
			joinPanel.SetActive(false);
			getHomeInfoLoad();
		}
		else if(errorCode == "100" && jsonFullDic.ContainsKey("user")) {
			CErrorPage.PopUp(Localization.Get("error_message_useemailuser"), "USEEMAILUSER", this);
		}
		else if(errorCode == "100") {
			CErrorPage.PopUp(Localization.Get("error_message_join_email"), "Default", this);
		}
		else {
			// Every other code, "200" included, gives the general login error.
			CErrorPage.PopUp(Localization.Get("error_message_login"), "Default", this);
		}
	}

	// 홈 정보 다시 불러오기
	public void getHomeInfoLoad()
	{
		loginChoice.SetActive(false);
		// The bar stays up until getHomeRequestData completes it, or hides it again on a code
		// other than "000" and "500".
		loadingBar.gameObject.SetActive(true);
		request.home(gameObject);
	}

	public void getHomeRequestData(string text)
	{
		Dictionary<string, object> jsonFullDic = (Dictionary<string, object>)Json.Deserialize(text);
		string errorCode = ((Dictionary<string, object>)jsonFullDic["error"])["error_code"].ToString();
		// "500" asks for an update through the UPGRADE popup, and the loading bar is left showing.
		if(errorCode == "500") {
			CErrorPage.PopUp(Localization.Get("error_message_update"), "UPGRADE", this);
			return;
		}
		if(errorCode != "000") {
			// The stored user is gone: back to the login choice.
			PlayerPrefs.SetString("USERID", "empty");
			// Saving at once means a restart also opens on the login choice, since Start tests for
			// "empty".
			PlayerPrefs.Save();
			loadingBar.gameObject.SetActive(false);
			loginChoice.SetActive(true);
			CErrorPage.PopUp(Localization.Get("error_message_login"), "Default", this);
			return;
		}

		Dictionary<string, object> u = (Dictionary<string, object>)jsonFullDic["user"];
		List<CHeroInfo> heroList = new List<CHeroInfo>();
		// heroes must be a list, stage_groups an object whose values are lists, and messages a
		// list. Each group keeps the server's stage order under its own key.
		foreach(object hero in (List<object>)jsonFullDic["heroes"]) {
			heroList.Add(parseHero((Dictionary<string, object>)hero));
		}
		Dictionary<string, List<CStage>> stageGroupDic = new Dictionary<string, List<CStage>>();
		foreach(KeyValuePair<string, object> group in (Dictionary<string, object>)jsonFullDic["stage_groups"]) {
			List<CStage> stageList = new List<CStage>();
			foreach(object stage in (List<object>)group.Value) {
				stageList.Add(parseStage((Dictionary<string, object>)stage));
			}
			stageGroupDic[group.Key] = stageList;
		}
		List<CMessage> messageList = new List<CMessage>();
		foreach(object message in (List<object>)jsonFullDic["messages"]) {
			messageList.Add(parseMessage((Dictionary<string, object>)message));
		}

		// Strings and numbers alike go through ToString, so a JSON number 120 arrives as "120".
		// The flags must be JSON true or false, because (bool) on a string or number throws.
		// lose_count goes through int.Parse, so it must be a whole number.
		userInfo.setUserInfo(u["name"].ToString(), u["email"].ToString(), u["male"].ToString(), u["seed_count"].ToString(), u["jewelry_count"].ToString(),
			u["star_count"].ToString(), u["tree_count"].ToString(), u["join_date"].ToString(), int.Parse(u["lose_count"].ToString()),
			(bool)u["hero_icon"], (bool)u["forest_icon"], (bool)u["message_icon"], heroList, stageGroupDic, messageList, (bool)u["prologue"],
			u["game_level"].ToString(), u["school_code"].ToString(), u["school_name"].ToString(), u["school_past_ranking"].ToString(), u["type"].ToString(),
			u["ranking"].ToString(), u["infinite_score"].ToString(), (bool)u["infinite_school_mode"], (bool)u["infinite_school_mode_alert"], u["infinite_school_message"].ToString());

		Dictionary<string, object> e = (Dictionary<string, object>)jsonFullDic["event"];
		userInfo.setEventInfo((bool)e["event1"], (bool)e["event2"], (bool)e["event3"], (bool)e["event4"], (bool)e["event5"],
			e["event1_img"].ToString(), e["event2_img"].ToString(), e["event3_img"].ToString(), e["event4_img"].ToString(), e["event5_img"].ToString(),
			e["link"].ToString(), e["message"].ToString());

		// UserInfo is filled and accessUser called before the loading bar completes.
		userInfo.accessUser();
		loadingBar.completeLoading();
	}

	// 게임 시작: 닉네임이 없으면 닉네임부터
	public void startGame()
	{
		if(userInfo.getUserName() == string.Empty) {
			Instantiate(Resources.Load("Intro/Prefabs/MakeNickName"), new Vector3(0, 0, 0), Quaternion.identity);
		}
		else if(userInfo.prologueCheck) {
			prologue.SetActive(true);
		}
		else {
			Application.LoadLevel("menuScene");
		}
	}

	// 닉네임 만들기 취소
	public void cancelMakeNickName()
	{
		Debug.Log("cancelMakeNickName");
	}

	static float number(Dictionary<string, object> dic, string key)
	{
		// Any JSON value is read through its text, so 3 (a long) gives "3" and then 3f, and "3.5"
		// gives 3.5f. ToString and float.Parse both use the current culture.
		return float.Parse(dic[key].ToString());
	}

	static CHeroInfo parseHero(Dictionary<string, object> h)
	{
		CHeroInfo hero = new CHeroInfo();
		hero.heroId = h["hero_id"].ToString();
		hero.heroName = h["hero_name"].ToString();
		hero.heroGameName = h["hero_game_name"].ToString();
		hero.heroKoreaName = h["hero_korea_name"].ToString();
		hero.heroDesc = h["hero_desc"].ToString();
		hero.heroSprite = h["hero_sprite"].ToString();
		hero.heroFaceSprite = h["hero_face_sprite"].ToString();
		hero.heroGrade = h["hero_grade"].ToString();
		hero.heroDistance = h["hero_distance"].ToString();
		hero.heroPower = h["hero_power"].ToString();
		hero.heroLockStar = h["hero_lock_star"].ToString();
		hero.heroPrice = h["hero_price"].ToString();
		hero.heroLockPrice = h["hero_lock_price"].ToString();
		hero.heroBuy = (bool)h["hero_buy"];
		hero.heroSelect = (bool)h["hero_select"];
		// z is always 0; only hero_x and hero_y come from the answer.
		hero.heroVector = new Vector3(number(h, "hero_x"), number(h, "hero_y"), 0);
		hero.heroDefaultSkill = parseSkill((Dictionary<string, object>)h["hero_default_skill"]);
		hero.heroSkill1 = parseSkill((Dictionary<string, object>)h["hero_skill1"]);
		hero.heroSkill2 = parseSkill((Dictionary<string, object>)h["hero_skill2"]);
		hero.heroSkill3 = parseSkill((Dictionary<string, object>)h["hero_skill3"]);
		return hero;
	}

	static CHeroSkillInfo parseSkill(Dictionary<string, object> s)
	{
		// Each skill holds two objects, skill_info and attack_info. Inside skill_info, skill_info
		// is a key again, holding a plain string.
		Dictionary<string, object> infoDic = (Dictionary<string, object>)s["skill_info"];
		CSkillInfo info = new CSkillInfo();
		info.skillSprite = infoDic["skill_sprite"].ToString();
		info.skillName = infoDic["skill_name"].ToString();
		info.skillDesc = infoDic["skill_desc"].ToString();
		info.skillInfo = infoDic["skill_info"].ToString();
		info.skillLevel = int.Parse(infoDic["skill_level"].ToString());
		info.skillPrice = int.Parse(infoDic["skill_price"].ToString());
		info.skillLevelPrice = int.Parse(infoDic["skill_level_price"].ToString());
		info.levelImpactDamageValue = number(infoDic, "level_impact_damage_value");
		info.levelImpactShotLifeTime = number(infoDic, "level_impact_shot_life_time");
		info.levelImpactMoveDelaySpeed = number(infoDic, "level_impact_move_delay_speed");
		info.levelImpactMoveDelayTime = number(infoDic, "level_impact_move_delay_time");
		info.levelImpactMultiArea = number(infoDic, "level_impact_multi_area");
		info.levelImpactContinueDamageTime = number(infoDic, "level_impact_continue_damage_time");
		info.levelImpactContinueDamageValue = number(infoDic, "level_impact_continue_damage_value");

		Dictionary<string, object> attackDic = (Dictionary<string, object>)s["attack_info"];
		CHeroSkillInfo skill = new CHeroSkillInfo();
		skill.skillInfo = info;
		// The constructor takes its 21 values by position, so this order must follow its parameter
		// list. critical_random is read as a float and cut to an int, so 12.9 gives 12.
		skill.attackInfo = new CAttackInfo(number(attackDic, "collider_area"), number(attackDic, "damage_value"), attackDic["multi_type"].ToString(), number(attackDic, "multi_area"),
			attackDic["shot_type"].ToString(), number(attackDic, "shot_speed"), number(attackDic, "shot_time"), number(attackDic, "shot_life_time"), attackDic["damage_effect_type"].ToString(),
			attackDic["damage_effect_show_type"].ToString(), attackDic["damage_effect_pos"].ToString(), number(attackDic, "move_delay_speed"), number(attackDic, "move_delay_time"),
			number(attackDic, "continue_damage_time"), number(attackDic, "continue_damage_count"), number(attackDic, "continue_damage_value"), number(attackDic, "add_damage_time"),
			number(attackDic, "add_damage_value"), (int)number(attackDic, "critical_random"), number(attackDic, "critical_damage"), attackDic["target_type"].ToString());
		return skill;
	}

	static CStage parseStage(Dictionary<string, object> s)
	{
		CStage stage = new CStage();
		stage.stageId = s["stage_id"].ToString();
		stage.iconSpriteName = s["icon_sprite_name"].ToString();
		stage.lableName = s["lable_name"].ToString();
		stage.sponsorName = s["sponsor_name"].ToString();
		stage.treeName = s["tree_name"].ToString();
		stage.grade = int.Parse(s["grade"].ToString());
		stage.episode = int.Parse(s["episode"].ToString());
		stage.treeCount = int.Parse(s["tree_count"].ToString());
		stage.leaveCountBeginner = int.Parse(s["leave_count_beginner"].ToString());
		stage.leavecountExpert = int.Parse(s["leave_count_expert"].ToString());
		stage.leavecountMaster = int.Parse(s["leave_count_master"].ToString());
		stage.lifecountBeginner = int.Parse(s["life_count_beginner"].ToString());
		stage.lifecountExpert = int.Parse(s["life_count_expert"].ToString());
		stage.lifecountMaster = int.Parse(s["life_count_master"].ToString());
		stage.goldBeginner = number(s, "gold_beginner");
		stage.goldExpert = number(s, "gold_expert");
		stage.goldMaster = number(s, "gold_master");
		stage.behindStroyAtlas = s["behind_story_atlas"].ToString();
		// behind_story_list and limit_treepeople are kept as parsed, so they hold Json's types:
		// string, long, double, bool and nested lists and dictionaries.
		stage.behindStoryList = (List<object>)s["behind_story_list"];
		stage.limitTreepeopleDic = (Dictionary<string, object>)s["limit_treepeople"];
		return stage;
	}

	static CMessage parseMessage(Dictionary<string, object> m)
	{
		CMessage message = new CMessage();
		// Every message field is copied as text, the dates included.
		message.messageId = m["message_id"].ToString();
		message.status = m["status"].ToString();
		message.type = m["type"].ToString();
		message.title = m["title"].ToString();
		message.message = m["message"].ToString();
		message.treeName = m["tree_name"].ToString();
		message.mainImage = m["main_image"].ToString();
		message.postImage = m["post_image"].ToString();
		message.btnType1 = m["btn_type1"].ToString();
		message.btnType2 = m["btn_type2"].ToString();
		message.btnMessage = m["btn_message"].ToString();
		message.startDate = m["start_date"].ToString();
		message.endDate = m["end_date"].ToString();
		return message;
	}
}
