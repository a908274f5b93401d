/*
 * Holds the signed-in player's profile for the whole session: currency and tree balances kept as
 * strings, the hero list, stages grouped in stageGroupDic, messages and event flags. Start marks
 * the object to survive scene loads and must run before anything that uses levelCount or
 * tpIntroRequest. Server actions share one pattern: a method packs context objects and a "method"
 * key into a Dictionary<string, object> and passes it with this gameObject to TPIntroRequest. Each
 * "method" value names a handler in this class, which reads the same keys back plus "error_code",
 * where "000" means success. Handlers then update local counts and stage data, notify UI managers
 * through SendMessage, and often redraw the map header with setWorldMapInfo. Stage lookups scan
 * every list in stageGroupDic, and the current stage is whichever has selectStage set.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class UserInfo : MonoBehaviour {
	/// <summary>
	/// Identity and balance fields are strings. The int getters fall back to 0 on unparsable text,
	/// but most arithmetic here uses int.Parse, which throws on null or non-numeric values.
	/// </summary>
	protected string userId;
	public string userName;
	protected string userEmail;
	/// <summary>
	/// Seed balance, spent by setBuyHero and upgradeSkill and shown under the "bean" key by
	/// setWorldMapInfo.
	/// </summary>
	public string seedCount;
	protected string jewelryCount;
	public string starCount;
	/// <summary>
	/// Total tree count, the input for getLevel and getGauge; addTreeCount raises it by one.
	/// </summary>
	protected string treeCount;
	protected string joinDate;

	/// <summary>
	/// Stays null until setStageLevel is called; getStageLevel then reports "beginner".
	/// </summary>
	protected string stageLevel;
	protected string gameLevel;
	
	/// <summary>
	/// Map icon flags, handed to the map as "True"/"False" strings by setWorldMapInfo.
	/// </summary>
	protected bool heroIcon;
	protected bool forestIcon;
	protected bool messageIcon;

	public bool prologueCheck;

	public string userMale;
		
	/// <summary>
	/// Indexed through selectHeroIndex, so entry i is read as the hero named HERO(i+1). setUserInfo
	/// stores the caller's list itself, so changes made here are seen by anyone else holding it.
	/// </summary>
	public List<CHeroInfo> heroList;
	/// <summary>
	/// Stage lists by group key. setUserInfo replaces this dictionary with the caller's, and every
	/// stage lookup below scans all lists in it.
	/// </summary>
	public Dictionary<string, List<CStage>> stageGroupDic = new Dictionary<string, List<CStage>>();

	/// <summary>
	/// Ascending tree-count thresholds filled in Start: level i+1 lasts while treeCount is below
	/// entry i, so the 39 entries give levels 1 to 39 and a count of 203 or more is level 40.
	/// </summary>
	private int[] levelCount;
    /// <summary>
    /// Looked up on the "Request" object in Start; every server call goes through it.
    /// </summary>
    protected TPIntroRequest tpIntroRequest;

	/// <summary>
	/// Set by setWorldMapStages. Before that, setWorldMapInfo skips the redraw because the target
	/// is null, while checkNewMessage throws.
	/// </summary>
	public CStageMgr userInfostageMgr;
	/// <summary>
	/// Set by setHeroList; setHero sends to it and throws if it was never set.
	/// </summary>
	public CHeroMgr userInfoheroMgr;

	public string status;
	public int loseCount;

	public List<CMessage> messageList;

	/// <summary>
	/// Set by addTreeCount: true when that increment moved the player to another level.
	/// </summary>
	public bool changeLevel;

	/// <summary>
	/// Static, so it outlives this component; googleGameAuthenticate clears it after the first
	/// authentication attempt.
	/// </summary>
	public static bool sAutoAuthenticate = true;

	public string schoolCode;
	public string schoolName;
	public string schoolPastRanking;

	public string userType;

	public string userRanking;

	public string infiniteScore;

	public string userSchoolRanking;

	/// <summary>
	/// Reset to false in Start. While it is true and no stage is selected, getStageId reports "14".
	/// </summary>
	protected bool infiniteMode;

	public bool infiniteSchoolMode;

	public bool infiniteSchoolModeAlert;

	public string infiniteSchoolMessage;

	/// <summary>
	/// Each flag pairs with one jewelry pack size in buyJewerlyResult: event1 with 10, event2 with
	/// 55, event3 with 120, event4 with 351 and event5 with 630. All of them share eventMessage.
	/// </summary>
	public bool event1Check = false;
	public bool event2Check = false;
	public bool event3Check = false;
	public bool event4Check = false;
	public bool event5Check = false;

	public string event1Img;
	public string event2Img;
	public string event3Img;
	public string event4Img;
	public string event5Img;
	public string eventLink;
	public string eventMessage;

	/// <summary>
	/// Extra gold for a first win, indexed by stars earned. 0 to 2 stars add nothing, 3 adds 300, 4
	/// adds 400 and 5 adds 500; a star count above 5 is out of range.
	/// </summary>
	private float[] goldBonus = {0f, 0f, 0f, 300f, 400f, 500f};

	/// <summary>
	/// Sample mission table built in Start, keyed "1" to "3" with Dictionary&lt;string, string&gt;
	/// values.
	/// </summary>
	public Dictionary<string, object> mission = new Dictionary<string, object>();

	/// <summary>
	/// Unity calls this once before the first Update; levelCount, tpIntroRequest and the mission
	/// table are all filled here.
	/// </summary>
	void Start () {
		Debug.Log("USERINFO START, USERINFO START, USERINFO START, USERINFO START");
		infiniteMode = false;

		// Keeps this profile alive across scene changes, so every scene reads the same balances.
		DontDestroyOnLoad(this);

		levelCount = new int[] {1, 2, 3, 4, 6, 8, 10, 12, 15, 18, 21, 24, 27, 31, 35, 39, 43, 48, 53, 58, 63, 69, 75, 81, 87, 94, 101, 108, 115, 123, 131, 139, 147, 156, 165, 174, 183, 193, 203};
		// Throws NullReferenceException if no object named "Request" exists when Start runs.
		tpIntroRequest = GameObject.Find("Request").GetComponent<TPIntroRequest>();

		Dictionary<string, string> missionA = new Dictionary<string, string>();
		missionA.Add("count","3");
		missionA.Add("complated","True");
		mission.Add("1", missionA);

		Dictionary<string, string> missionB = new Dictionary<string, string>();
		missionB.Add("count","4");
		missionB.Add("complated","False");
		mission.Add("2", missionB);

		Dictionary<string, string> missionC = new Dictionary<string, string>();
		missionC.Add("count","0");
		missionC.Add("complated","False");
		mission.Add("3", missionC);

		// Stops the device screen from dimming while the game runs.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
	}

	/// <summary>
	/// The first call after launch authenticates unconditionally; later calls retry only when
	/// CGameManager reports no session. Both paths clear the static flag, so a second call while
	/// signed in does nothing.
	/// </summary>
	public void googleGameAuthenticate () {
		Debug.Log ("sAutoAuthenticate = " + sAutoAuthenticate.ToString());

		if (sAutoAuthenticate) {
			CGameManager.Instance.Authenticate ();
			sAutoAuthenticate = false;
		}else {
			if (!CGameManager.Instance.Authenticated) {
				CGameManager.Instance.Authenticate ();
				sAutoAuthenticate = false;
			}
		}
	}

	// Update is called once per frame
	void Update () {
	
	}
	
	
	
	public string getUserId() {
		return this.userId;
	}
	
	public string getUserEmail() {
		return this.userEmail;
	}

	public string getJoinDate() {
		return this.joinDate;
	}
	
	/// <summary>
	/// Returns 0 when starCount is null or not a number.
	/// </summary>
	public int getStarCount() {
		bool result = false;
		int starCountIn;
		result = int.TryParse(this.starCount, out starCountIn);
		if(result){
			return starCountIn;
		}
		return 0;
	}

	public string getTreeCountStr() {
		Debug.Log("getTreeCountStr : " + this.treeCount);
		return this.treeCount;
	}

	public string getJewelryCountStr() {
		return this.jewelryCount;
	}
	
	/// <summary>
	/// Tolerant parse: a null or non-numeric jewelryCount reads as 0, and minusJewelryCount and
	/// levelUpReward build on that.
	/// </summary>
	public int getJewelryCount() {
		bool result = false;
		int jewelryCountIn;
		result = int.TryParse(this.jewelryCount, out jewelryCountIn);
		if(result){
			return jewelryCountIn;
		}
		return 0;
	}
	
	/// <summary>
	/// Deducts locally before asking the server. The handler useJewelryCountRequestData only logs,
	/// so the local balance keeps the deduction whatever the reply is. No balance check is made
	/// here, so callers must make sure the player can afford the amount.
	/// </summary>
	public void useJewelryCount(int jewelryCount, string desc) {
		this.minusJewelryCount(jewelryCount);

		Dictionary<string, object> result = new Dictionary<string, object>();
		result["jewelry"] = jewelryCount.ToString();
		result["desc"] = desc;
		result["method"] = "useJewelryCountRequestData";

		this.tpIntroRequest.useJewelry(gameObject, result);
	}

	public void useJewelryCountRequestData () {
		Debug.Log ("useJewelryCountRequestData");
	}
	
	/// <summary>
	/// No floor at zero: a balance of 5 minus 8 is stored as "-3".
	/// </summary>
	public void minusJewelryCount(int minusjewelry) {
		int currentJewelryCount = this.getJewelryCount() - minusjewelry;
		this.jewelryCount = currentJewelryCount.ToString();
	}
	
	public string getStarCountStr() {
		return this.starCount;
	}

	public string getBeanCountStr() {
		return this.seedCount;
	}

	public string getUserName() {
		return userName;
	}

	/// <summary>
	/// Persists the id under USERID and saves at once; getStageMissionLevel builds its keys from
	/// this id.
	/// </summary>
	public void setUserId (string user_id)
	{
		Debug.Log("i userType = " + userType);
		PlayerPrefs.SetString("USERID", user_id);
		PlayerPrefs.Save();
		Debug.Log("USER : id : "+ user_id);
		this.userId = user_id;
	}
	
	
	/// <summary>
	/// Persisted under USEREMAIL, whereas setUserInfo sets userEmail without persisting it.
	/// </summary>
	public void setUserEmail (string user_email)
	{
		Debug.Log("e userType = " + userType);
		PlayerPrefs.SetString("USEREMAIL", user_email);
		PlayerPrefs.Save();
		Debug.Log("USER : EMAIL : " + user_email);
		this.userEmail = user_email;
	}
	
	/// <summary>
	/// Persisted under USERTYPE, whereas setUserInfo sets userType without persisting it.
	/// </summary>
	public void setUserType (string user_type) {
		PlayerPrefs.SetString("USERTYPE", user_type);
		PlayerPrefs.Save();
		this.userType = user_type;
	}

	public void setJoinDate (string join_date)
	{
		this.joinDate = join_date;
	}
	
	public void setUserName (string user_name)
	{
		this.userName = user_name;
	}

	/// <summary>
	/// Bulk load of the profile. Lists and dictionaries are stored by reference, not copied.
	/// userId, stageLevel and infiniteMode keep the values they already had.
	/// </summary>
	public void setUserInfo(string user_name, string user_email, string user_male, string seed_count, string jewelry_count, string star_count, string tree_count, string join_date, int lose_count, bool hero_icon, bool forest_icon, bool message_icon, List<CHeroInfo> hero_list, Dictionary<string, List<CStage>> stage_group_dic, List<CMessage> message_list, bool prologue_check, string game_level, string school_code, string school_name, string schoo_past_ranking, string user_type, string ranking, string infinitescore, bool infinite_school_mode, bool infinite_school_mode_alert, string infinite_school_message) {
		this.userName = user_name;
		this.userEmail = user_email;
		this.userMale = user_male;
		this.seedCount = seed_count;
		this.jewelryCount = jewelry_count;
		this.starCount = star_count;
		this.treeCount = tree_count;
		this.loseCount = lose_count;
		this.heroIcon = hero_icon;
		this.forestIcon = forest_icon;
		this.messageIcon = message_icon;
		this.heroList = hero_list;
		this.stageGroupDic = stage_group_dic;
		this.joinDate = join_date;
		this.messageList = message_list;
		this.prologueCheck = prologue_check;
		this.gameLevel = game_level;
		this.schoolName = school_name;
		this.schoolCode = school_code;
		this.schoolPastRanking = schoo_past_ranking;
		this.userType = user_type;
		this.userRanking = ranking;
		this.infiniteScore = infinitescore;
		this.infiniteSchoolMode = infinite_school_mode;
		this.infiniteSchoolModeAlert = infinite_school_mode_alert;
		this.infiniteSchoolMessage = infinite_school_message;
	}

	/// <summary>
	/// Replaces all event flags and images at once; buyJewerlyResult reads the flags and
	/// eventMessage.
	/// </summary>
	public void setEventInfo(bool event1_check, bool event2_check, bool event3_check, bool event4_check, bool event5_check, string event1_img, string event2_img, string event3_img, string event4_img, string event5_img, string event_link, string event_message) {
		this.event1Check = event1_check;
		this.event2Check = event2_check;
		this.event3Check = event3_check;
		this.event4Check = event4_check;
		this.event5Check = event5_check;
		this.event1Img = event1_img;
		this.event2Img = event2_img;
		this.event3Img = event3_img;
		this.event4Img = event4_img;
		this.event5Img = event5_img;
		this.eventLink = event_link;
		this.eventMessage = event_message;
	}
	
	//hero
	public void setHero (string name)
	{
		// Name to index goes through selectHeroIndex, so "HERO2" becomes 1. An index past the list
		// end throws ArgumentOutOfRangeException before anything is sent.
		int heroIndex = this.selectHeroIndex (name);
		CHeroInfo heroInfo = heroList [heroIndex];
		
		userInfoheroMgr.SendMessage ("setHeroInfo", heroInfo);
	}
	
	/// <summary>
	/// Same name-to-index rule as setHero; an unparsable name returns the first hero.
	/// </summary>
	public CHeroInfo getHeroInfo (string name)
	{
		int heroIndex = this.selectHeroIndex (name);
		CHeroInfo heroInfo = heroList [heroIndex];
		return heroInfo;
	}

	/// <summary>
	/// Stores the manager for later setHero calls and pushes the full hero list to it straight
	/// away.
	/// </summary>
	public void setHeroList (CHeroMgr hero_mgr) {
		this.userInfoheroMgr = hero_mgr;
		this.userInfoheroMgr.SendMessage ("setHeroListSelect", heroList);
	}
	
	
	/// <summary>
	/// Local-only rename of the currently selected stage, with no server call, unlike
	/// setStageTreeName.
	/// </summary>
	public void setStageTreeNameNotApi(string treeName) {
		foreach (KeyValuePair<string, List<CStage>> entry in this.stageGroupDic)
		{
			List<CStage> stageList = entry.Value;
			for(int i = 0; i < stageList.Count; i++){
				CStage stage = stageList[i];
				if(stage.stageId == this.getStageId()){
					stage.treeName = treeName;
				}
			}
		}
	}
	
	/// <summary>
	/// Captures the selected stage id now, so the reply renames that stage even if the selection
	/// changes while the request is pending.
	/// </summary>
	public void setStageTreeName(CStagePreMgr stage_pre_mgr, string name)
	{
		Dictionary<string, object> result = new Dictionary<string, object>();
		result["stagepremgr"] = stage_pre_mgr;
		result["name"] = name;
		result["stage"] = this.getStageId();
		result["method"] = "setStageTreeNameRequestData";
		
		this.tpIntroRequest.setTreeName(gameObject, result);
	}
	
	/// <summary>
	/// On success, renames every stage matching the stored id and forwards the same dictionary to
	/// the CStagePreMgr. Only the failure path lifts the black screen here, before the error popup.
	/// </summary>
	public void setStageTreeNameRequestData(Dictionary<string, object> result) {
		
		CStagePreMgr stage_pre_mgr = (CStagePreMgr) result["stagepremgr"];
		
		string error_code = result["error_code"].ToString();
		
		if(error_code == "000"){
			foreach (KeyValuePair<string, List<CStage>> entry in this.stageGroupDic)
			{
				List<CStage> stageList = entry.Value;
				for(int i = 0; i < stageList.Count; i++){
					CStage stage = stageList[i];
					if(stage.stageId == (string)result["stage"]){
						stage.treeName = (string)result["name"];
					}
				}
			}
			
			stage_pre_mgr.SendMessage("setStageTreeNameRequestData", result);
		}else {
			stage_pre_mgr.offBlackScreen();
			
			CErrorPage.PopUp(Localization.Get("error_message"), "ERROR", this);
		}
	}
	
	/// <summary>
	/// The chosen name travels in the dictionary; the local selection changes only after the server
	/// accepts it.
	/// </summary>
	public void setSelectHero (CHeroBookMgr hero_mgr, string name)
	{
		Dictionary<string, object> result = new Dictionary<string, object>();
		result["heroMgr"] = hero_mgr;
		result["name"] = name;
		result["method"] = "setSelectHeroRequestData";

		this.tpIntroRequest.selectHero(gameObject, result);
	}
	
	/// <summary>
	/// On success, only the hero at the computed index gets heroSelect; a name whose index lies
	/// outside the list leaves no hero selected. The black screen is lifted on both outcomes.
	/// </summary>
	public void setSelectHeroRequestData (Dictionary<string, object> result)
	{
		CHeroBookMgr hero_mgr = (CHeroBookMgr)result["heroMgr"];
		
		string error_code = result["error_code"].ToString();
		
		if (error_code == "000") {
			
			CUnityToast.UnityToast(Localization.Get("menu_toast_changehero"), new Vector2(0f, 0f));
			
			string name = result["name"].ToString();
			
			int heroIndex = this.selectHeroIndex (name);
			
			for (int i = 0; i < this.heroList.Count; i++) {
				CHeroInfo heroInfo = this.heroList [i];
				if (i == heroIndex) {
					heroInfo.heroSelect = true;
				} else {
					heroInfo.heroSelect = false;
				}
			}
			
			hero_mgr.SendMessage ("setHeroListSelect", this.heroList);
			
		} else {
			CErrorPage.PopUp (Localization.Get ("error_message_selecthero"), "ERROR", this);
		}
		
		hero_mgr.offBlackScreen ();
	}
	
	/// <summary>
	/// Seeds are only checked here. The deduction waits for getBuyHeroRequestData, which subtracts
	/// the price stored in the request.
	/// </summary>
	public void setBuyHero (CHeroBookMgr hero_mgr, string name)
	{
		int heroIndex = this.selectHeroIndex (name);
		
		Debug.Log (heroIndex);
		CHeroInfo heroInfo = heroList [heroIndex];
		int heroGold;
		// Once the player level reaches heroLockStar, heroPrice applies; below it, heroLockPrice
		// does. For example, lock star 5 at level 3 charges heroLockPrice.
		if (int.Parse (heroInfo.heroLockStar) <= int.Parse (getLevel ())) {
			heroGold = int.Parse (heroInfo.heroPrice);
		} else {
			heroGold = int.Parse (heroInfo.heroLockPrice);
		}
		
		// With too few seeds, the black screen is lifted and the seed shop opens instead of
		// sending a request.
		if (heroGold > int.Parse (this.seedCount)) {
			hero_mgr.offBlackScreen ();
			hero_mgr.openGoldBean ();
		}else {
			// A stored "true" under the sound setting mutes the clip and the default "false" plays
			// it. Each purchase adds another AudioSource to this object.
			string setSoundOnOff = PlayerPrefs.GetString(MJCommonDefine.SETTING_SOUND_ON_OFF, "false");
			if(!bool.Parse(setSoundOnOff)){
				AudioSource audio = gameObject.AddComponent <AudioSource>();
				
				// HERO5 and HERO6 share a clip; any other name leaves clip null.
				if(name == "HERO1"){
					audio.clip = Resources.Load(MJCommonDefine.SOUND_REDWOOD_BUY) as AudioClip;
				}else if(name == "HERO2"){
					audio.clip = Resources.Load(MJCommonDefine.SOUND_SOMI_BUY) as AudioClip;
				}else if(name == "HERO3"){
					audio.clip = Resources.Load(MJCommonDefine.SOUND_MANCO_BUY) as AudioClip;
				}else if(name == "HERO4"){
					audio.clip = Resources.Load(MJCommonDefine.SOUND_MORAE_BUY) as AudioClip;
				}else if(name == "HERO5"){
					audio.clip = Resources.Load(MJCommonDefine.SOUND_NIMBU_BUY) as AudioClip;
				}else if(name == "HERO6"){
					audio.clip = Resources.Load(MJCommonDefine.SOUND_NIMBU_BUY) as AudioClip;
				}
				
				audio.Play();
			}
			
			Dictionary<string, object> result = new Dictionary<string, object>();
			result["heroMgr"] = hero_mgr;
			result["heroName"] = name;
			result["heroIndex"] = heroIndex;
			result["heroPrice"] = heroGold;
			result["method"] = "getBuyHeroRequestData";
			
			this.tpIntroRequest.buyHero(gameObject, result);
		}
	}

	/// <summary>
	/// The jewelry path always charges heroLockPrice, whatever the level, and compares it with the
	/// tolerant jewelry count.
	/// </summary>
	public void buyHeroJewelry (CHeroBookMgr hero_mgr, string name) {
		int heroIndex = this.selectHeroIndex (name);
		
		Debug.Log (heroIndex);
		CHeroInfo heroInfo = heroList [heroIndex];
		int heroGold = int.Parse(heroInfo.heroLockPrice);
		
		if (heroGold > this.getJewelryCount()) {
			hero_mgr.offBlackScreen ();
			hero_mgr.openJewelry ();
		}else {
			// The AudioSource is added even when sound is muted; only HERO1 to HERO3 get a clip
			// here.
			AudioSource audio = gameObject.AddComponent <AudioSource>();
			
			if(name == "HERO1"){
				audio.clip = Resources.Load(MJCommonDefine.SOUND_REDWOOD_BUY) as AudioClip;
			}else if(name == "HERO2"){
				audio.clip = Resources.Load(MJCommonDefine.SOUND_SOMI_BUY) as AudioClip;
			}else if(name == "HERO3"){
				audio.clip = Resources.Load(MJCommonDefine.SOUND_MANCO_BUY) as AudioClip;
			}

			if(!bool.Parse(PlayerPrefs.GetString(MJCommonDefine.SETTING_SOUND_ON_OFF, "false"))){
				audio.Play();
			}
			
			Dictionary<string, object> result = new Dictionary<string, object>();
			result["heroMgr"] = hero_mgr;
			result["heroName"] = name;
			result["heroIndex"] = heroIndex;
			result["heroPrice"] = heroGold;
			result["method"] = "getBuyHeroJewelryRequestData";
			
			this.tpIntroRequest.buyHeroJewelry(gameObject, result);
		}
	}

	/// <summary>
	/// Deducts the price recorded at request time, marks the hero bought, shows the purchase popup
	/// and refreshes the hero book. Unlike getJewelryCount, int.Parse here throws if jewelryCount
	/// is not numeric.
	/// </summary>
	public void getBuyHeroJewelryRequestData(Dictionary<string, object> result)
	{
		CHeroBookMgr hero_mgr = (CHeroBookMgr) result["heroMgr"];
		
		if(result["error_code"].ToString() == "000"){

			int jewelryCountIn = int.Parse(this.jewelryCount) - int.Parse(result["heroPrice"].ToString());
			this.jewelryCount = jewelryCountIn.ToString();
			hero_mgr.SendMessage("setMoney");
			
			CHeroInfo heroInfo = this.heroList[int.Parse (result["heroIndex"].ToString())];
			heroInfo.heroBuy = true;

			CHeroPopup.SetHeroPopup(heroInfo.heroSprite, Localization.Get("popup_heropurchase_prefix") + heroInfo.heroKoreaName + Localization.Get("popup_heropurchase_postfix"), false, heroInfo.heroGrade);
			
			string setSoundOnOff = PlayerPrefs.GetString(MJCommonDefine.SETTING_SOUND_ON_OFF, "false");
			
			if(!bool.Parse(setSoundOnOff)){
				AudioSource audio = gameObject.AddComponent <AudioSource>();
				audio.clip = Resources.Load(MJCommonDefine.SOUND_CERTIFICATE_LEVELUP) as AudioClip;
				audio.Play();
			}
			
			hero_mgr.SendMessage("setHeroListNotSelect", this.heroList);
			// Achievements are reported only while a sign-in is active.
			if(CGameManager.Instance.Authenticated){
				CGooglePlayGame.Instance.AchievementBuyHero();
			}
			
		}else {
			CErrorPage.PopUp(Localization.Get("error_message_buyhero"), "ERROR", this);
		}
		
		hero_mgr.offBlackScreen();
	}
	
	/// <summary>
	/// Seed twin of getBuyHeroJewelryRequestData: the same steps, except that the price comes off
	/// seedCount.
	/// </summary>
	public void getBuyHeroRequestData(Dictionary<string, object> result)
	{
		CHeroBookMgr hero_mgr = (CHeroBookMgr) result["heroMgr"];
		
		if(result["error_code"].ToString() == "000"){
			
			int seedCountIn = int.Parse(this.seedCount) - int.Parse(result["heroPrice"].ToString());
			this.seedCount = seedCountIn.ToString();
			hero_mgr.SendMessage("setMoney");
			
			CHeroInfo heroInfo = this.heroList[int.Parse (result["heroIndex"].ToString())];
			heroInfo.heroBuy = true;

			CHeroPopup.SetHeroPopup(heroInfo.heroSprite, Localization.Get("popup_heropurchase_prefix") + heroInfo.heroKoreaName + Localization.Get("popup_heropurchase_postfix"), false, heroInfo.heroGrade);
			
			string setSoundOnOff = PlayerPrefs.GetString(MJCommonDefine.SETTING_SOUND_ON_OFF, "false");
			
			if(!bool.Parse(setSoundOnOff)){
				AudioSource audio = gameObject.AddComponent <AudioSource>();
				audio.clip = Resources.Load(MJCommonDefine.SOUND_CERTIFICATE_LEVELUP) as AudioClip;
				audio.Play();
			}
			
			hero_mgr.SendMessage("setHeroListNotSelect", this.heroList);
			if(CGameManager.Instance.Authenticated){
				CGooglePlayGame.Instance.AchievementBuyHero();
			}
			
		}else {
			CErrorPage.PopUp(Localization.Get("error_message_buyhero"), "ERROR", this);
		}
		
		hero_mgr.offBlackScreen();
	}

	//set tree epilogue
	public void sendTreeEpilogue (CStageAfterImageMgr birthRegistration, string treeName, string stage) {
		
		// Bundles the stage level and school code from this profile with the tree name the caller
		// supplies.
		Dictionary<string, object> result = new Dictionary<string, object>();
		result["birthRegistration"] = birthRegistration;
		result["name"] = treeName;
		result["stage"] = stage;
		result["stageLevel"] = this.getStageLevel();
		result["schoolCode"] = this.schoolCode;
		result["method"] = "sendTreeResultEpilogue";
		
		// The "male" value is random. Random.Range(0, 10) yields 0 to 9, and the five even values
		// give "false", so both outcomes are equally likely.
		if(UnityEngine.Random.Range(0, 10) % 2 == 0) {
			result["male"] = "false";
		}else {
			result["male"] = "true";
		}
		
		// Stage "0" never reaches the server. A local "100" code is set and the handler is called
		// directly, so it skips the rename and only forwards the result.
		if(stage == "0") {
			result["error_code"] = "100";
			sendTreeResultEpilogue(result);
		}else {
			this.tpIntroRequest.sendTree(gameObject, result);
		}
	}
	
	/// <summary>
	/// On success, clears the tree name of the planted stage. On any code, including the local
	/// "100", the dictionary is forwarded to the CStageAfterImageMgr it carries.
	/// </summary>
	public void sendTreeResultEpilogue(Dictionary<string, object> result) {
		string error_code = result["error_code"].ToString();
		
		if(error_code == "000"){
			foreach (KeyValuePair<string, List<CStage>> entry in this.stageGroupDic)
			{
				List<CStage> stageList = entry.Value;
				for(int i = 0; i < stageList.Count; i++){
					CStage stage = stageList[i];
					if(stage.stageId == (string)result["stage"]){
						stage.treeName = System.String.Empty;
					}
				}
			}
		}
		
		CStageAfterImageMgr birthRegistration = (CStageAfterImageMgr) result["birthRegistration"];
		birthRegistration.SendMessage("sendTreeResult", result);
	}
	
	
	
	/// <summary>
	/// Same request as sendTreeEpilogue, but replies go to sendTreeResult.
	/// </summary>
	public void sendTree (CBirthRegistration birthRegistration, string treeName, string stage) {
		
		Dictionary<string, object> result = new Dictionary<string, object>();
		result["birthRegistration"] = birthRegistration;
		result["name"] = treeName;
		result["stage"] = stage;
		result["stageLevel"] = this.getStageLevel();
		result["schoolCode"] = this.schoolCode;
		result["method"] = "sendTreeResult";
		
		if(UnityEngine.Random.Range(0, 10) % 2 == 0) {
			result["male"] = "false";
		}else {
			result["male"] = "true";
		}
		
		// For stage "0", the result goes to the scene object found by the name "Birth
		// certificate", not to the birthRegistration argument, and under a different message name.
		if(stage == "0") {
			result["error_code"] = "100";
			GameObject.Find("Birth certificate").SendMessage("SetBirthCertificate", result);
		}else {
			this.tpIntroRequest.sendTree(gameObject, result);
		}
	}
	
	public void updateGameResult(MonoBehaviour result_mgr, string stage, int starCount, int seedCount, string stage_id, bool isWin, string stage_level, bool is_auto_game_user) {
		int episodeTemp = 0;
		episodeTemp = this.getStageEpisode(stage_id);
		
		// Episode advances only on an exact star count: 1 with 3 stars goes to 2, 2 with 4 goes to
		// 3, and 3 with 5 wraps to 1. Episode 2 with 3 stars stays 2, and a stage that is not
		// found reads as episode 0 and never advances.
		if(episodeTemp == 1 && starCount == 3){
			episodeTemp = 2;
		}else if(episodeTemp == 2 && starCount == 4){
			episodeTemp = 3;
		}else if(episodeTemp == 3 && starCount == 5){
			episodeTemp = 1;
		}
		
		Dictionary<string, object> result = new Dictionary<string, object>();
		result["resultMgr"] = result_mgr;
		result["stage"] = stage;
		// starCount and seedCount are stored as boxed ints, and getUpdateGameResult unboxes them
		// with (int) casts, so they must stay int.
		result["starCount"] = starCount;
		result["seedCount"] = seedCount;
		result["episode"] = episodeTemp;
		// The tree name comes from the currently selected stage, not from stage_id.
		result["name"] = this.getStageTreeName(this.getStageId());
		
		if (UnityEngine.Random.Range (0, 10) % 2 == 0) {
			result ["male"] = "false";
		} else {
			result ["male"] = "true";
		}
		
		if (isWin) {
			result ["result"] = "win";
		} else {
			result ["result"] = "lose";
		}
		
		result ["isAutoGameUser"] = is_auto_game_user;
		result["stagelevel"] = stage_level;
		result["gamelevel"] = this.getGameLevel();
		result["method"] = "getUpdateGameResult";

		this.tpIntroRequest.updateGameResult(gameObject, result);
	}
	
	
	/// <summary>
	/// Reply handler for sendTree: passes the dictionary on to the CBirthRegistration it carried.
	/// </summary>
	public void sendTreeResult(Dictionary<string, object> result) {
		CBirthRegistration birthRegistration = (CBirthRegistration) result["birthRegistration"];
		birthRegistration.SendMessage("sendTreeResult", result);
	}
	
	
	public void buyGoldSeed(string id) {
		
		Dictionary<string, object> result = new Dictionary<string, object>();
		result["id"] = id;
		result["method"] = "buySeedResult";
		
		Debug.Log("buyGoldSeed " + result["id"].ToString());	
	}
	
	public void buySeedResult(Dictionary<string, object> result) {
		
		// Adds the server's seedcount to the local balance and redraws the map header.
		if(result["error_code"].ToString() == "000"){
			Debug.Log("buy success");
			
			int seedcount = int.Parse(result["seedcount"].ToString());
			
			int currentSeedCount = int.Parse(this.seedCount);
			currentSeedCount += seedcount;
			this.seedCount = currentSeedCount.ToString();
			
			this.setWorldMapInfo(this.userInfostageMgr);
			
		}else {
			CErrorPage.PopUp(Localization.Get("error_message_buyseed"), "ERROR", this);
		}
	}
	
	/// <summary>
	/// Passes the store receipt fields to the server; buyJewerlyResult credits the jewelry only
	/// after the server replies.
	/// </summary>
	public void buyJewerly(string id, string orderId, string purchaseTime, string purchaseJson, string signature) {
		
		Dictionary<string, object> result = new Dictionary<string, object>();
		result["id"] = id;
		result["orderid"] = orderId;
		result["purchasetime"] = purchaseTime;
		result["purchasejson"] = purchaseJson;
		result["signature"] = signature;
		result["method"] = "buyJewerlyResult";
		Debug.Log("buyjewelry " + result["id"].ToString());
		this.tpIntroRequest.buyJewelry(gameObject, result);
		
	}
	
	/// <summary>
	/// Local credit with no server call; throws if jewelryCount is not numeric.
	/// </summary>
	public void addJewelry(int addJewelryCount) {
		int currentJewelryCount = int.Parse(this.jewelryCount);
		currentJewelryCount += addJewelryCount;
		this.jewelryCount = currentJewelryCount.ToString();
		
		this.setWorldMapInfo(this.userInfostageMgr);
	}

	/// <summary>
	/// Local credit with no server call; throws if seedCount is not numeric.
	/// </summary>
	public void addSeed(int addSeedCount) {
		int currentSeedCount = int.Parse(this.seedCount);
		currentSeedCount += addSeedCount;
		this.seedCount = currentSeedCount.ToString();
		
		Debug.Log ("seedCount = " + seedCount);

		this.setWorldMapInfo(this.userInfostageMgr);
	}
	
	/// <summary>
	/// On success it shows a toast, sends an analytics business event for the five known pack
	/// sizes, shows an event popup for each enabled flag that matches, then credits the balance and
	/// refreshes the map. On failure, CJewelryError receives the reply dictionary as well.
	/// </summary>
	public void buyJewerlyResult(Dictionary<string, object> result) {
		
		if(result["error_code"].ToString() == "000") {
			CUnityToast.UnityToast(Localization.Get("menu_toast_purchase"), new Vector2(0f, 0f));
			
			Debug.Log("buy success");
			
			int jewelrycount = int.Parse(result["jewelrycount"].ToString());

			if(jewelrycount == 10){
				// Each pack size maps to a fixed KRW amount for analytics; any other size sends no
				// event.
				GA.API.Business.NewEvent("Buy:" + result["id"].ToString(), "KRW", 1100);
			}else if(jewelrycount == 55){
				GA.API.Business.NewEvent("Buy:" + result["id"].ToString(), "KRW", 5500);
			}else if(jewelrycount == 120){
				GA.API.Business.NewEvent("Buy:" + result["id"].ToString(), "KRW", 11000);
			}else if(jewelrycount == 351){
				GA.API.Business.NewEvent("Buy:" + result["id"].ToString(), "KRW", 29700);
			}else if(jewelrycount == 630){
				GA.API.Business.NewEvent("Buy:" + result["id"].ToString(), "KRW", 49500);
			}

			// A single & on bools gives the same result as &&, but both sides are always
			// evaluated.
			if(jewelrycount == 10 & this.event1Check){
				CErrorPage.PopUp(this.eventMessage, "JewelryEvent", this);
			}

			if(jewelrycount == 55 & this.event2Check){
				CErrorPage.PopUp(this.eventMessage, "JewelryEvent", this);
			}

			if(jewelrycount == 120 & this.event3Check){
				CErrorPage.PopUp(this.eventMessage, "JewelryEvent", this);
			}

			if(jewelrycount == 351 & this.event4Check){
				CErrorPage.PopUp(this.eventMessage, "JewelryEvent", this);
			}

			if(jewelrycount == 630 & this.event5Check){
				CErrorPage.PopUp(this.eventMessage, "JewelryEvent", this);
			}

			// The credit uses the count from the server, not a local pack table.
			int currentJewelryCount = int.Parse(this.jewelryCount);
			currentJewelryCount += jewelrycount;
			this.jewelryCount = currentJewelryCount.ToString();

			this.setWorldMapInfo(this.userInfostageMgr);
		}else {
			CJewelryError.PopUp(Localization.Get("error_message_buyseed"), "ERROR", this, result);
		}
		
		
		// Runs on both outcomes, so an open jewelry shop shows the current balance.
		GameObject jewelyObj = GameObject.Find("Jewelry(Clone)");
		
		if(jewelyObj != null){
			CJewelryMgr jewelryMgr = jewelyObj.GetComponent<CJewelryMgr>();
			jewelryMgr.setGoldJewelryCount();
		}
	}
	
	/// <summary>
	/// Nothing is credited here; rewardJewerlyResult adds the count the server returns.
	/// </summary>
	public void rewardJewerly(int count, string desc) {
		
		Dictionary<string, object> result = new Dictionary<string, object>();
		result["count"] = count;
		result["desc"] = desc;
		
		result["method"] = "rewardJewerlyResult";
		
		this.tpIntroRequest.rewardJewelry(gameObject, result);
		
	}
	
	public void rewardJewerlyResult(Dictionary<string, object> result) {
		
		if(result["error_code"].ToString() == "000") {
			
			Debug.Log(result["jewelrycount"].ToString());
			int jewelrycount = int.Parse(result["jewelrycount"].ToString());
			
			int currentJewelryCount = int.Parse(this.jewelryCount);
			currentJewelryCount += jewelrycount;
			this.jewelryCount = currentJewelryCount.ToString();
			
			this.setWorldMapInfo(this.userInfostageMgr);
		}else {
			CErrorPage.PopUp(Localization.Get("error_message_buyseed"), "ERROR", this);
		}
	}
	
	
	public void upgradeSkill (CHeroBookMgr hero_mgr, int skill, string hero_name)
	{
		
		int heroIndex = this.selectHeroIndex (hero_name);
		CHeroInfo heroInfo = this.heroList [heroIndex];
		
		int buySkillPrice = 0;
		
		Debug.Log (skill);
		if (skill == 1) {
			// Price rises linearly: skillPrice + skillLevelPrice × (skillLevel − 1). "N0" rounds
			// to a whole number with group commas, which are stripped before int.Parse, so 1000 +
			// 500 × 2 = 2000 becomes "2,000" and then 2000.
			buySkillPrice = int.Parse ((heroInfo.heroSkill1.skillInfo.skillPrice + heroInfo.heroSkill1.skillInfo.skillLevelPrice * (heroInfo.heroSkill1.skillInfo.skillLevel - 1)).ToString ("N0", System.Globalization.CultureInfo.InvariantCulture).Replace (",", string.Empty));
		} else if (skill == 2) {
			buySkillPrice = int.Parse ((heroInfo.heroSkill2.skillInfo.skillPrice + heroInfo.heroSkill2.skillInfo.skillLevelPrice * (heroInfo.heroSkill2.skillInfo.skillLevel - 1)).ToString ("N0", System.Globalization.CultureInfo.InvariantCulture).Replace (",", string.Empty));
		} else if (skill == 3) {
			buySkillPrice = int.Parse ((heroInfo.heroSkill3.skillInfo.skillPrice + heroInfo.heroSkill3.skillInfo.skillLevelPrice * (heroInfo.heroSkill3.skillInfo.skillLevel - 1)).ToString ("N0", System.Globalization.CultureInfo.InvariantCulture).Replace (",", string.Empty));
		}
		
		// A skill number outside 1 to 3 leaves the price at 0, so this check passes.
		if (buySkillPrice > int.Parse (this.seedCount)) {
			hero_mgr.offBlackScreen ();
			hero_mgr.openGoldBean ();
		} else {
			Dictionary<string, object> result = new Dictionary<string, object> ();
			result ["heroMgr"] = hero_mgr;
			result ["skill"] = skill;
			result ["heroIndex"] = heroIndex;
			result ["buySkillPrice"] = buySkillPrice;
			result ["method"] = "getUpgradeSkillRequestData";
			
			this.tpIntroRequest.upgradeSkill (gameObject, result);
		}
	}
	
	/// <summary>
	/// Success deducts the recorded price, raises the chosen skill's level and adds each per-level
	/// impact to its attack values. The black screen is lifted on both outcomes.
	/// </summary>
	public void getUpgradeSkillRequestData (Dictionary<string, object> result)
	{
		
		Debug.Log (result ["error_code"].ToString ());
		
		CHeroBookMgr hero_mgr = (CHeroBookMgr)result ["heroMgr"];
		
		if (result ["error_code"].ToString () == "000") {
			
			CUnityToast.UnityToast (Localization.Get ("menu_toast_skillupgrade"), new Vector2 (0f, 0f));
			
			int seedCountIn = int.Parse (this.seedCount) - int.Parse (result ["buySkillPrice"].ToString ());
			this.seedCount = seedCountIn.ToString ();
			hero_mgr.SendMessage ("setMoney");
			
			this.setWorldMapInfo (this.userInfostageMgr);
			
			int skillIndex = int.Parse (result ["skill"].ToString ());
			int heroIndex = int.Parse (result ["heroIndex"].ToString ());
			
			CHeroInfo heroInfo = this.heroList [heroIndex];
			
			// Only skill indexes 1 to 3 change stats; any other index alters none.
			if (skillIndex == 1) {
				heroInfo.heroSkill1.skillInfo.skillLevel++;
				heroInfo.heroSkill1.attackInfo.damageValue += heroInfo.heroSkill1.skillInfo.levelImpactDamageValue;
				heroInfo.heroSkill1.attackInfo.shotLifeTime += heroInfo.heroSkill1.skillInfo.levelImpactShotLifeTime;
				heroInfo.heroSkill1.attackInfo.moveDelaySpeed += heroInfo.heroSkill1.skillInfo.levelImpactMoveDelaySpeed;
				heroInfo.heroSkill1.attackInfo.moveDelayTime += heroInfo.heroSkill1.skillInfo.levelImpactMoveDelayTime;
				heroInfo.heroSkill1.attackInfo.multiArea += heroInfo.heroSkill1.skillInfo.levelImpactMultiArea;
				heroInfo.heroSkill1.attackInfo.continueDamageTime += heroInfo.heroSkill1.skillInfo.levelImpactContinueDamageTime;
				heroInfo.heroSkill1.attackInfo.continueDamageValue += heroInfo.heroSkill1.skillInfo.levelImpactContinueDamageValue;
			} else if (skillIndex == 2) {
				heroInfo.heroSkill2.skillInfo.skillLevel++;
				heroInfo.heroSkill2.attackInfo.damageValue += heroInfo.heroSkill2.skillInfo.levelImpactDamageValue;
				heroInfo.heroSkill2.attackInfo.shotLifeTime += heroInfo.heroSkill2.skillInfo.levelImpactShotLifeTime;
				heroInfo.heroSkill2.attackInfo.moveDelaySpeed += heroInfo.heroSkill2.skillInfo.levelImpactMoveDelaySpeed;
				heroInfo.heroSkill2.attackInfo.moveDelayTime += heroInfo.heroSkill2.skillInfo.levelImpactMoveDelayTime;
				heroInfo.heroSkill2.attackInfo.multiArea += heroInfo.heroSkill2.skillInfo.levelImpactMultiArea;
				heroInfo.heroSkill2.attackInfo.continueDamageTime += heroInfo.heroSkill2.skillInfo.levelImpactContinueDamageTime;
				heroInfo.heroSkill2.attackInfo.continueDamageValue += heroInfo.heroSkill2.skillInfo.levelImpactContinueDamageValue;
			} else if (skillIndex == 3) {
				heroInfo.heroSkill3.skillInfo.skillLevel++;
				heroInfo.heroSkill3.attackInfo.damageValue += heroInfo.heroSkill3.skillInfo.levelImpactDamageValue;
				heroInfo.heroSkill3.attackInfo.shotLifeTime += heroInfo.heroSkill3.skillInfo.levelImpactShotLifeTime;
				heroInfo.heroSkill3.attackInfo.moveDelaySpeed += heroInfo.heroSkill3.skillInfo.levelImpactMoveDelaySpeed;
				heroInfo.heroSkill3.attackInfo.moveDelayTime += heroInfo.heroSkill3.skillInfo.levelImpactMoveDelayTime;
				heroInfo.heroSkill3.attackInfo.multiArea += heroInfo.heroSkill3.skillInfo.levelImpactMultiArea;
				heroInfo.heroSkill3.attackInfo.continueDamageTime += heroInfo.heroSkill3.skillInfo.levelImpactContinueDamageTime;
				heroInfo.heroSkill3.attackInfo.continueDamageValue += heroInfo.heroSkill3.skillInfo.levelImpactContinueDamageValue;
			}
			
			hero_mgr.SendMessage ("setHeroListNotSelect", heroList);
			if(CGameManager.Instance.Authenticated){
				CGooglePlayGame.Instance.AchievementSkillMaster();
				CGooglePlayGame.Instance.AchievementHeroSkillMaster();
			}
		} else {
			CErrorPage.PopUp (Localization.Get ("error_message_skill"), "ERROR", this);
		}
		
		hero_mgr.offBlackScreen ();
	}
	
	/// <summary>
	/// Local-only clear of the selected stage's tree name.
	/// </summary>
	public void resetTreeName() {
		foreach (KeyValuePair<string, List<CStage>> entry in this.stageGroupDic)
		{
			List<CStage> stageList = entry.Value;
			for(int i = 0; i < stageList.Count; i++){
				CStage stage = stageList[i];
				if(stage.stageId == this.getStageId()){
					stage.treeName = System.String.Empty;
				}
			}
		}
	}

	/// <summary>
	/// Stars grow only by the improvement. A stage at grade 2 replayed for 4 stars adds 2 to
	/// starCount and sets grade 4, while a worse run changes neither; episode is always
	/// overwritten.
	/// </summary>
	public void getUpdateGameResult(Dictionary<string, object> result)
	{
		if(result["error_code"].ToString() == "000"){
			foreach (KeyValuePair<string, List<CStage>> entry in this.stageGroupDic)
			{
				List<CStage> stageList = entry.Value;
				for(int i = 0; i < stageList.Count; i++){
					CStage stage = stageList[i];
					if(stage.stageId == (string)result["stage"]){
						if((int)result["starCount"] > stage.grade){
							int currentStarCount = int.Parse(this.starCount) + ((int)result["starCount"] - stage.grade);
							
							this.starCount = currentStarCount.ToString();
							
							stage.grade = (int)result["starCount"];
						}
						
						stage.episode = (int)result["episode"];
					}
				}
			}
			
			// updateGameResult never sets the "count" key, so it must arrive in the reply; if it
			// is missing, this line throws KeyNotFoundException.
			PlayerPrefs.SetString("TREECOUNT", (string)result["count"]);
			PlayerPrefs.Save();
			PlayerPrefs.SetString("TREESENDSTAGE", (string)result["stage"]);
			PlayerPrefs.Save();
			
			int currentSeedCount = int.Parse(this.seedCount) + (int)result["seedCount"];
			this.seedCount = currentSeedCount.ToString();
			
			Debug.Log("count = " + (string)result["count"]);
			Debug.Log("stage = " + (string)result["stage"]);
			
			// PlayResult is sent on both outcomes, so the result screen always continues.
			MonoBehaviour resultMgr = (MonoBehaviour)result["resultMgr"];
			resultMgr.SendMessage("PlayResult");
			
		}else {
			CErrorPage.PopUp(Localization.Get("error_message_gameresult"), "ERROR", this);
			
			MonoBehaviour resultMgr = (MonoBehaviour)result["resultMgr"];
			resultMgr.SendMessage("PlayResult");
		}
	}
	
	/// <summary>
	/// Removes every "HERO" and reads the rest as a 1-based number, so "HERO3" gives 2. Unparsable
	/// names give 0, the first hero; "HERO0" gives -1, and a list index of -1 throws
	/// ArgumentOutOfRangeException.
	/// </summary>
	public int selectHeroIndex (string name)
	{
		string heroNumber = name.Replace("HERO", string.Empty);
		
		bool result = false;
		int resultInt;
		result = int.TryParse(heroNumber, out resultInt);
		
		if(result){
			resultInt = resultInt - 1;
		}else {
			resultInt = 0;
		}
		return resultInt;
		
	}
	
	/// <summary>
	/// Stores the manager as the target for later map refreshes and hands it the stage dictionary.
	/// </summary>
	public void setWorldMapStages(CStageMgr stageMgr){
		this.userInfostageMgr = stageMgr;
		stageMgr.SendMessage("setStageMgrStages", this.stageGroupDic);
	}

	public void setWorldMapInfo(CStageMgr stageMgr) {
		Debug.Log("after star count : " + this.starCount);
		Dictionary<string, string> result = new Dictionary<string, string>();

		// The star maximum is five per stage across all groups, so 30 stages give a "/150" total.
		int totalStar = 0;

		foreach (KeyValuePair<string, List<CStage>> entry in this.stageGroupDic)
		{
			List<CStage> stageList = entry.Value;
			totalStar += stageList.Count;
		}

		result["star"] = this.starCount + "/" + (totalStar * 5);

		int seedCountIn = int.Parse(this.seedCount);
		int jewelryCountIn = int.Parse(this.jewelryCount);
		// All three balances must parse; a null or non-numeric value throws.
		int treeCountIn = int.Parse(this.treeCount);
		
		// Zero is special-cased because the "#,#" format renders 0 as an empty string. Other
		// values get group separators, so 1234567 becomes "1,234,567".
		if(seedCountIn == 0){
			result["bean"] = "0";
		}else {
			result["bean"] = seedCountIn.ToString("#,#");
		}

		if(jewelryCountIn == 0){
			result["jewelry"] = "0";
		}else {
			result["jewelry"] = jewelryCountIn.ToString("#,#");
		}

		if(treeCountIn == 0){
			result["tree"] = "0";
		}else {
			result["tree"] = treeCountIn.ToString("#,#");
		}
		
		result["gauge"] = this.getGauge(this.treeCount);
		result["hero_icon"] = heroIcon.ToString();
		result["forest_icon"] = forestIcon.ToString();
		result["message_icon"] = messageIcon.ToString();
		result["level"] = this.getLevel();
		
		// Unity's null check also treats a destroyed manager as null, and an inactive map receives
		// nothing.
		if(stageMgr != null &&  stageMgr.gameObject.activeInHierarchy){
				stageMgr.SendMessage("setStageMgrMapInfo", result);
		}
	}
	
	public void accessUser(){
		Debug.Log("accessUser call");
		// Unity's bool conversion is false for a missing or destroyed component.
		if(tpIntroRequest){
			Debug.Log("accessUser call true");
			this.tpIntroRequest.accessUser();
		}
	}
	
	/// <summary>
	/// Credits both rewards locally before reporting them. The reply handler only logs, so a failed
	/// report does not undo the credit.
	/// </summary>
	public void levelUpReward(int goldbean, int jewelry){
		
		int jewelryCountIn = this.getJewelryCount() + jewelry;
		this.jewelryCount = jewelryCountIn.ToString();
		
		int seedCountIn = int.Parse(this.seedCount) + goldbean;
		this.seedCount = seedCountIn.ToString();
		
		Dictionary<string, object> result = new Dictionary<string, object>();
		result["jewelry"] = jewelry.ToString();
		result["seed"] = goldbean.ToString();
		result["method"] = "levelUpRewardRequestData";
		this.tpIntroRequest.levelUpReward(gameObject, result);
	}
	
	public void levelUpRewardRequestData (Dictionary<string, object> result){
		if(result["error_code"].ToString() == "000"){
			Debug.Log("levelUpRewardRequestData success");
		}else {
			Debug.Log("levelUpRewardRequestData fail");
		}
	}

	
	public void setWorldMapCamera(CStageMgr stageMgr) {
	}
	
	/// <summary>
	/// Fraction of the current level completed. For treeCount 5, the first threshold above it is 6
	/// at index 4 and the one before is 4, so (5 − 4) / (6 − 4) = 0.5. At 203 or more no threshold
	/// lies above the count and the gauge reads 0.
	/// </summary>
	private string getGauge(string treeCount) {
		int treeCountIn = int.Parse(treeCount);
		float value = 0;
		for(int i = 0; i < this.levelCount.Length; i++){
			if(treeCountIn < this.levelCount[i]){
				// Level 1 starts from zero trees: a treeCount of 0 gives 0 / 1 = 0.
				if(i == 0){
					value = treeCountIn / float.Parse(this.levelCount[i].ToString());
				}else {
					value = (treeCountIn - this.levelCount[i - 1]) / float.Parse((this.levelCount[i] - this.levelCount[i - 1]).ToString());	
				}
				
				return value.ToString();
			}
		}
		return value.ToString();
	}

	/// <summary>
	/// Level is one plus the index of the first threshold above treeCount: 0 trees is level 1, 1
	/// tree level 2 and 5 trees level 5. Unparsable counts read as 0, and levelCount must already
	/// have been filled by Start.
	/// </summary>
	public string getLevel() {
		int treeCountIn;
		bool result = false;
		result = int.TryParse(this.treeCount, out treeCountIn);

		if(!result){
			treeCountIn = 0;
		}

		int level = 40;
		
		for(int i = 0; i < this.levelCount.Length; i++){
			if(treeCountIn < this.levelCount[i]){
				level = i + 1;
				return level.ToString();
			}
		}
		return level.ToString();
	}

	/// <summary>
	/// Compares level strings before and after the increment. For example, going from 3 to 4 trees
	/// moves the level from 4 to 5 and sets changeLevel.
	/// </summary>
	public void addTreeCount() {
		string previousLevel = this.getLevel();
		
		int treeCountIn = int.Parse(this.treeCount);
		treeCountIn ++;
		this.treeCount = treeCountIn.ToString();
		
		string currentLevel = this.getLevel();
		
		// The selected stage must exist in stageGroupDic; otherwise getStage returns null and the
		// increment below throws.
		CStage stage = this.getStage(this.getStageId());

		Debug.Log ("stageid = " + this.getStageId());
		Debug.Log ("treeCount = " + stage.treeCount);

		stage.treeCount = stage.treeCount + 1;
		
		if(previousLevel == currentLevel){
			this.changeLevel = false;
		}else {
			this.changeLevel = true;
		}
		
		this.setWorldMapInfo(this.userInfostageMgr);
	}
	
	/// <summary>
	/// This and the lookups after it return the first stage with a matching id, or a default (0,
	/// "None", null or empty) when none matches.
	/// </summary>
	public int getStageGrade(string stage_id){
		
		foreach (KeyValuePair<string, List<CStage>> entry in this.stageGroupDic)
		{
			List<CStage> stageList = entry.Value;
			for(int i = 0; i < stageList.Count; i++){
				CStage stage = stageList[i];
				if(stage.stageId == stage_id){
					return stage.grade;
				}
			}
		}
		
		return 0;
		
	}
	
	public int getStageTreeCount(string stage_id){
		
		foreach (KeyValuePair<string, List<CStage>> entry in this.stageGroupDic)
		{
			List<CStage> stageList = entry.Value;
			for(int i = 0; i < stageList.Count; i++){
				CStage stage = stageList[i];
				if(stage.stageId == stage_id){
					return stage.treeCount;
				}
			}
		}
		
		return 0;
		
	}
	
	public int getStageEpisode(string stage_id){
		
		foreach (KeyValuePair<string, List<CStage>> entry in this.stageGroupDic)
		{
			List<CStage> stageList = entry.Value;
			for(int i = 0; i < stageList.Count; i++){
				CStage stage = stageList[i];
				if(stage.stageId == stage_id){
					return stage.episode;
				}
			}
		}
		
		return 0;
		
	}

	public string getStageSponsorName(string stage_id){

		foreach (KeyValuePair<string, List<CStage>> entry in this.stageGroupDic)
		{
			List<CStage> stageList = entry.Value;
			for(int i = 0; i < stageList.Count; i++){
				CStage stage = stageList[i];
				if(stage.stageId == stage_id){
					return stage.sponsorName;
				}
			}
		}

		return "None";

	}
	
	/// <summary>
	/// Returns the stored CStage object itself, so callers change stage data in place.
	/// </summary>
	public CStage getStage(string stage_id){
		foreach (KeyValuePair<string, List<CStage>> entry in this.stageGroupDic)
		{
			List<CStage> stageList = entry.Value;
			for(int i = 0; i < stageList.Count; i++){
				CStage stage = stageList[i];
				if(stage.stageId == stage_id){
					return stage;
				}
			}
		}
		
		return null;
	}
	
	/// <summary>
	/// Uses the first hero flagged heroSelect. With none flagged it falls back to heroList[0], so
	/// an empty list throws.
	/// </summary>
	public CStageHeroInfo getStageHeroInfo (){
		CStageHeroInfo stageHeroInfo;
		
		for(int i = 0; i < this.heroList.Count; i++){
			
			CHeroInfo heroInfo = this.heroList[i];
			
			if(heroInfo.heroSelect){
				stageHeroInfo = new CStageHeroInfo(heroInfo.heroGameName, heroInfo.heroDefaultSkill.attackInfo, heroInfo.heroSkill1.attackInfo, heroInfo.heroSkill2.attackInfo, heroInfo.heroSkill3.attackInfo);
				
				return stageHeroInfo;
			}
			
			Debug.Log(i + " false");
		}
		
		CHeroInfo firstHeroInfo = this.heroList[0];
		
		stageHeroInfo = new CStageHeroInfo(firstHeroInfo.heroGameName, firstHeroInfo.heroDefaultSkill.attackInfo, firstHeroInfo.heroSkill1.attackInfo, firstHeroInfo.heroSkill2.attackInfo, firstHeroInfo.heroSkill3.attackInfo);
		
		return stageHeroInfo;
	}
	
	/// <summary>
	/// The loop does not stop at a match, so when several stages are selected the last one wins. An
	/// unknown level string gives 0.
	/// </summary>
	public int getStageLeaveCount (string level){
		
		int leavecount = 0;
		
		foreach (KeyValuePair<string, List<CStage>> entry in this.stageGroupDic)
		{
			List<CStage> stageList = entry.Value;
			for(int i = 0; i < stageList.Count; i++){
				CStage stage = stageList[i];
				
				if(stage.selectStage){
					
					
					if(level == CCommonDefine.STAGELEVEL_TYPE_BEGINNER){
						leavecount = stage.leaveCountBeginner;
					}else if(level == CCommonDefine.STAGELEVEL_TYPE_EXPERT){
						leavecount = stage.leavecountExpert;
					}else if(level == CCommonDefine.STAGELEVEL_TYPE_MASTER){
						leavecount = stage.leavecountMaster;
					}
				}
				
			}
		}
		
		return leavecount;
	}
	
	/// <summary>
	/// Defaults to 100 when no stage is selected or the level string is unknown.
	/// </summary>
	public int getStageLifeCount (string level){
		
		int lifecount = 100;
		
		foreach (KeyValuePair<string, List<CStage>> entry in this.stageGroupDic)
		{
			List<CStage> stageList = entry.Value;
			for(int i = 0; i < stageList.Count; i++){
				CStage stage = stageList[i];
				if(stage.selectStage){
					if(level == CCommonDefine.STAGELEVEL_TYPE_BEGINNER){
						lifecount = stage.lifecountBeginner;
					}else if(level == CCommonDefine.STAGELEVEL_TYPE_EXPERT){
						lifecount = stage.lifecountExpert;
					}else if(level == CCommonDefine.STAGELEVEL_TYPE_MASTER){
						lifecount = stage.lifecountMaster;
					}
				}
			}
		}
		
		return lifecount;
	}
	
	/// <summary>
	/// Base gold comes from the selected stage for the given level. "normal" scales it by 1.3,
	/// "hard" by 1.5, and any other gameLevel leaves it unchanged. A first win adds
	/// goldBonus[get_star]; a loss multiplies by defeatPercent. For example, expert gold 200 on
	/// normal gives 260; a first win with 3 stars makes 560, and a loss at 0.5 makes 130.
	/// </summary>
	public float getResultGold(string stagelevel, int userStar, int get_star, bool isWin,  float defeatPercent) {
		
		float beginnerGold = 0f;
		float expertGold = 0f;
		float masterGold = 0f;

		foreach (KeyValuePair<string, List<CStage>> entry in this.stageGroupDic)
		{
			List<CStage> stageList = entry.Value;
			for(int i = 0; i < stageList.Count; i++){
				CStage stage = stageList[i];
				
				if(stage.selectStage){
					beginnerGold = stage.goldBeginner;
					expertGold = stage.goldExpert;
					masterGold = stage.goldMaster;
				}
			}
		}
		
		float get_gold = 0.0f;
		
		if(stagelevel == CCommonDefine.STAGELEVEL_TYPE_BEGINNER){
			get_gold += beginnerGold;
		}else if(stagelevel== CCommonDefine.STAGELEVEL_TYPE_EXPERT){
			get_gold += expertGold;
		}else if(stagelevel== CCommonDefine.STAGELEVEL_TYPE_MASTER){
			get_gold += masterGold;
		}
		
		if(this.gameLevel == "easy"){
			
		}else if(this.gameLevel == "normal"){
			get_gold = get_gold * 1.3f;
		}else if(this.gameLevel == "hard"){
			get_gold = get_gold * 1.5f;
		}
		
		
		
		if(isWin){
			// A first win means the selected stage has no trees yet; get_star above 5 throws
			// IndexOutOfRangeException.
			if(this.getStageTreeCount(this.getStageId()) == 0){
				Debug.Log("first win");
				get_gold += this.goldBonus[get_star];
			}
		}else {
			get_gold = get_gold * defeatPercent;
		}
		
		return get_gold;
	}
	
	/// <summary>
	/// The last selected stage wins. With none selected the result is "0", or "14" while infinite
	/// mode is on.
	/// </summary>
	public string getStageId() {
		string stageId = "0"; //default stage
		
		foreach (KeyValuePair<string, List<CStage>> entry in this.stageGroupDic)
		{
			List<CStage> stageList = entry.Value;
			for(int i = 0; i < stageList.Count; i++){
				CStage stage = stageList[i];
				if(stage.selectStage){
					stageId = stage.stageId;
				}
			}
		}
		
		
		if(stageId == "0" & this.getInfiniteMode()){
			return "14";
		}
		
		return stageId;
	}
	
	public void setInfiniteMode (bool mode) {
		this.infiniteMode = mode;
	}
	
	public bool getInfiniteMode (){
		return this.infiniteMode ;
	}
	
	/// <summary>
	/// Clears every selection, so getStageId falls back to "0" or "14" for the infinite run.
	/// </summary>
	public void setStageInfiniteMode(){
		foreach (KeyValuePair<string, List<CStage>> entry in this.stageGroupDic)
		{
			List<CStage> stageList = entry.Value;
			for(int i = 0; i < stageList.Count; i++){
				CStage stage = stageList[i];
				stage.selectStage = false;
			}
		}
		
	}
	
	public string getStageTreeName(string stage_id) {
		
		foreach (KeyValuePair<string, List<CStage>> entry in this.stageGroupDic)
		{
			List<CStage> stageList = entry.Value;
			for(int i = 0; i < stageList.Count; i++){
				CStage stage = stageList[i];
				if(stage.stageId == stage_id){
					return stage.treeName;
				}
			}
		}
		
		return System.String.Empty;
	}
	
	public string getGameLevel() {
		return this.gameLevel;
	}
	
	public void setGameLevel(string game_level){
		this.gameLevel = game_level;
	}
	
	/// <summary>
	/// Selects every stage with that id and clears the rest; an unknown id leaves nothing selected.
	/// </summary>
	public void setStageSelect(string stage_id) {
		foreach (KeyValuePair<string, List<CStage>> entry in this.stageGroupDic)
		{
			List<CStage> stageList = entry.Value;
			for(int i = 0; i < stageList.Count; i++){
				CStage stage = stageList[i];
				if(stage.stageId == stage_id){
					stage.selectStage = true;
				}else {
					stage.selectStage = false;
				}
			}
		}
	}
	
	public string getStageLevel() {
		if(this.stageLevel == null){
			Debug.Log("stageLevel null");
			return "beginner";
		}else {
			return this.stageLevel;
		}
	}
	
	public string getStageMissionLevel(string stage_id, string stage_level) {
		
		string missionLevel = "1-X-X-O"; //default mission level
		// Stored per user, stage and level under "MISSION" + userId + "-" + stage + "-" + level;
		// the default applies until something has been saved.
		missionLevel = PlayerPrefs.GetString("MISSION" + getUserId() + "-" + stage_id + "-" + stage_level, missionLevel);
		
		return missionLevel;
	}
	
	public void setStageMissionLevelStr(string stage_id, string stage_level, string stage_mission_level) {
		PlayerPrefs.SetString("MISSION" + getUserId() + "-" + stage_id + "-" + stage_level, stage_mission_level);
		PlayerPrefs.Save();
	}
	
	// 미션 레벨은 그대로 두고, 미션 순서대로 완료(O)/미완료(X)를 남긴다
	public void setStageMissionLevel(string stage_id, string stage_level, Dictionary<string, object> mission) {
		// Keeps the first dash-separated field and appends one mark per mission in dictionary
		// order, so a stored "2-X-X-X" with completions True, False, False becomes "2-O-X-X". Each
		// mission value must be a Dictionary<string, object> whose "complated" entry parses as a
		// bool.
		string missionLevel = getStageMissionLevel(stage_id, stage_level).Split('-')[0];
		foreach(KeyValuePair<string, object> one in mission) {
			missionLevel += bool.Parse(((Dictionary<string, object>)one.Value)["complated"].ToString()) ? "-O" : "-X";
		}
		setStageMissionLevelStr(stage_id, stage_level, missionLevel);
	}
	
	public void setStageLevel(string stage_level) {
		this.stageLevel = stage_level;
	}
	
	/// <summary>
	/// Opens the behind-story popup for the selected stage when its atlas name is not the empty
	/// string.
	/// </summary>
	public void setStageBehindStory() {
		
		foreach (KeyValuePair<string, List<CStage>> entry in this.stageGroupDic)
		{
			List<CStage> stageList = entry.Value;
			for(int i = 0; i < stageList.Count; i++){
				CStage stage = stageList[i];
				if(stage.selectStage){
					Debug.Log("stage.behindStroyAtlas = " + stage.behindStroyAtlas);
					if(stage.behindStroyAtlas != System.String.Empty){
						CBehindStory.PopUp(stage.behindStroyAtlas, stage.behindStoryList);
					}
				}
			}
		}
	}
	
	/// <summary>
	/// The icon turns on if any message has status "Y"; the loop stops at the first one found.
	/// </summary>
	public void checkNewMessage() {
		
		bool check = false;
		
		for(int i = 0; i < this.messageList.Count; i++){
			CMessage message = this.messageList[i];
			
			if(message.status == "Y" ){
				check = true;
				break;
			}
		}
		
		// The field too, or setWorldMapInfo shows the icon again at the next refresh.
		this.messageIcon = check;
		// Throws if setWorldMapStages has not stored a stage manager yet.
		this.userInfostageMgr.newMessageIcon.SetActive(check);
		
	}

	/// <summary>
	/// Sums the tree counts of stages "1", "2", "3" and "5" across all groups; an id that appears
	/// in more than one group is counted each time.
	/// </summary>
	public int getBrireVelForestTreeCount() {
		int count = 0;

		foreach (KeyValuePair<string, List<CStage>> entry in this.stageGroupDic)
		{
			List<CStage> stageList = entry.Value;

			foreach(CStage stage in stageList){
				if(stage.stageId == "1" | stage.stageId == "2" | stage.stageId == "3" | stage.stageId == "5"){
					count += stage.treeCount;
				}
			}
		}

		return count;
	}

}
