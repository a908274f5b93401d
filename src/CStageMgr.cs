/*
 * Drives the world-map menu screen. Start looks up the UserInfo component on "GameInfo", hands
 * this manager to it to set up stages, header info and camera, then branches on userInfo.status to
 * reopen the screen the player came back to: hero book, stage guide, certificate, stage navigation
 * or infinite mode. With no status it shows pending messages and at most one hero-unlock popup.
 * Two private setters fill the map from dictionaries of stage groups and header values. OnEnable
 * and stageMgrsetWorldMapInfo repeat the header refresh, and a coroutine that restarts itself
 * cycles the infinite-mode flag sprite.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CStageMgr : MonoBehaviour {

	/// <summary>
	/// Prefab cloned once per stage group and parented under WorldMap in setStageMgrStages.
	/// </summary>
	public GameObject stagePref;
	public GameObject WorldMap = null;
	public UILabel starLabel;
	public UILabel beanLabel;
	public UILabel jewelryLabel;
	public UILabel treeNumberLabel;
	public UILabel treeLabel;
	public UISlider slider;
	public GameObject newHeroIcon;
	public GameObject newForestIcon;
	public GameObject newMessageIcon;
	/// <summary>
	/// The transform that moveMap shifts, within clamped bounds.
	/// </summary>
	public GameObject Map;
	public GameObject heroObject;
	public GameObject stageObject;
	public GameObject kakaoInvite;
	public UILabel userLevel;
	public UISprite medalSprite;
	/// <summary>
	/// Cycled by changeFlag; it must start on one of the four event sprite names, or the cycle
	/// never changes it.
	/// </summary>
	public UISprite infiniteModeFlag;
	
	/// <summary>
	/// Set only in Start, and only when a "GameInfo" object exists; OnEnable checks it for null for
	/// this reason.
	/// </summary>
	protected UserInfo userInfo;
	protected GameObject uiCamera;
	/// <summary>
	/// Overlay shown while achievement sign-in is pending and hidden again in AuthenticatedOK.
	/// </summary>
	public GameObject loadingObject;
	
	void OnPlacementContentReady (string placement )
	{
		Debug.Log("placement "  + placement);
	}
	
	// Use this for initialization
	void Start () {
		// In any language other than Korean the school button is removed before any other setup.
		if(Localization.language != "Korean")
		{
			Destroy(GameObject.Find("Button - SCHOOL"));
		}
		
		// Each map start clears NaviBonus. CStageNavigation.GoStageGuide sets it to "True", and
		// CStageNavigationAlert.GoToMap clears it again.
		PlayerPrefs.SetString("NaviBonus", "False");
		
		// WaitForSeconds in changeFlag runs on scaled time, so at a timeScale of 0 the flag would
		// never advance.
		Time.timeScale = 1;
		
		// Without GameInfo, Start stops here: userInfo stays null, the map is not filled, and the
		// flag coroutine never starts.
		if(GameObject.Find("GameInfo") == null)
		{
			return;
		}
		Debug.Log("CHeroMgr Start");
		//스테이지 설정 
		
		userInfo = GameObject.Find("GameInfo").GetComponent<UserInfo>();
		
		userInfo.setWorldMapStages(this);
		
		userInfo.setWorldMapInfo(this);
		
		userInfo.setWorldMapCamera(this);
		userInfo.setInfiniteMode(false);
		
		// The stage position is negated and then clamped, so (-122, -19) places Map at (122, 19),
		// which lies inside both limits.
		moveMap(new Vector3(-122f,-19.0f,0));

		if(!userInfo.infiniteSchoolMode) {
			Destroy(GameObject.Find("Button - SCHOOL"));
		}
		
		//게임 상황에 따른 
		if(userInfo.status == "HERO") {
			userInfo.status = "";
			GameObject.Find("View Mgr").SendMessage("ViewHeroBook");
		} else if(userInfo.status == "STAGE"){ 
			// Transform.FindChild can reach the inactive "Stage Guide" child, which
			// GameObject.Find would not return.
			GameObject guide = GameObject.Find("UI Root").transform.FindChild("Stage Guide").gameObject;
			CStageGuideMgr guideMgr = GameObject.Find("UI Root").transform.FindChild("Stage Guide").GetComponent<CStageGuideMgr>();
			guide.SetActive(true);
			guideMgr.setStageGuide(userInfo.getStageId(), userInfo.getStageGrade(userInfo.getStageId()) , userInfo.getStageEpisode(userInfo.getStageId()));
			userInfo.status = "";
		} else if(userInfo.status == "CERTIFICATION") {
			userInfo.status = "";
			// Assigning transform.parent keeps the world transform, so local position and scale
			// are reset afterwards to sit the certificate at the UI Root origin at scale 1.
			Object loadImage = Resources.Load(MJCommonDefine.CERTIFICATE_PREFAB_PATH);
			GameObject certification 
				= (GameObject)Instantiate(loadImage, new Vector3(0f, 0f, 0f), Quaternion.identity);
			certification.transform.parent =  GameObject.Find("UI Root").transform;
			certification.transform.localPosition = new Vector3(0f, 0f, 0f);
			certification.transform.localScale = new Vector3(1f, 1f, 1f);
			CCertificate certificate = certification.GetComponent<CCertificate>();
			certificate.certificationSound(true);
			string reward2 = "1";
			Debug.Log(userInfo.getLevel());
			// int.Parse throws if the stored level is not an integer. Level 1 gets ("500", "10").
			// Other levels get 500 + 200 * (level - 2) with "1": level 2 gives 500 and level 5
			// gives 1100.
			int nLevel = int.Parse( userInfo.getLevel() );
			if(nLevel == 1)
				certificate.reward("500", "10");
			else
			{
				int nReward = 500;
				int nLevelReward = nReward + 200 * (nLevel - 2);
				certificate.reward("" + nLevelReward, reward2);
			}
			certificate.btnGoToMapChange();
			
			// bHero records whether an unlock popup was shown; only when none was does the review
			// popup or stage navigation follow. The break limits the loop to one popup, and the
			// per-user key userId + heroGameName stops the same hero from being announced twice.
			bool bHero = false;
			for(int i = 0; i < userInfo.heroList.Count; i ++) {
				CHeroInfo info = userInfo.heroList[i];
				if(info.heroBuy == false) {
					if(info.heroId == "6")
					{
						if(userInfo.getBrireVelForestTreeCount() >= int.Parse(info.heroLockStar)) {
							
							if(!bool.Parse(PlayerPrefs.GetString(userInfo.getUserId() + info.heroGameName, "false"))) {
								CHeroPopup.SetHeroPopup(info.heroSprite, Localization.Get("popup_herounlock"), true, info.heroGrade);
								bHero = true;
								PlayerPrefs.SetString(userInfo.getUserId() + info.heroGameName, "true");
								break;
							}
						}
					}
					else
					{
						if(int.Parse(userInfo.getLevel()) >= int.Parse(info.heroLockStar)) {
							
							if(!bool.Parse(PlayerPrefs.GetString(userInfo.getUserId() + info.heroGameName, "false"))) {
								CHeroPopup.SetHeroPopup(info.heroSprite, Localization.Get("popup_herounlock"), true, info.heroGrade);
								bHero = true;
								PlayerPrefs.SetString(userInfo.getUserId() + info.heroGameName, "true");
								break;
							}
						}
					}
				}
			}
			
			if(bHero == false) {
				// The review prompt keeps appearing while this per-user key is missing or exactly
				// "false". Any other stored value opens stage navigation instead.
				string strReview = PlayerPrefs.GetString("REWARDREVIEW" + userInfo.getUserId(), "false");
				if(strReview == "false")
				{
					CErrorPage.PopUp(Localization.Get("popup_google"), "Review", this);
				}
				else
				{
					OpenStageNavi();
				}
			}
			
			// Hiding this object runs OnDisable; a later re-enable triggers OnEnable, which
			// refreshes the header info.
			gameObject.SetActive(false); // 인증서.
		} else if(userInfo.status == "SENDTREE") {

			userInfo.status = "";
			OpenStageNavi();
		} 
		else if(userInfo.status == "INFINITEMODE") {
			userInfo.status = "";
			openInfiniteMode();
		}
		else {
			// Each message whose status is "Y" is filled into a message prefab and opened through
			// clickMessage. Only the part before the first space of each date is kept, so "A B"
			// and "C D" show "A ~ C".
			for(int i = 0; i < userInfo.messageList.Count; i ++) {
				CMessage data = userInfo.messageList[i];
				Debug.Log("message = " + data.status);
				if(data.status == "Y") {
					
					GameObject messageMgr  = (GameObject)Instantiate(Resources.Load(MJCommonDefine.MESSAGE_PREFAB_PATH), new Vector3(0f, 0f, 0f), Quaternion.identity);
					messageMgr.name = i + messageMgr.name;
					
					CMessageMgr mm = messageMgr.GetComponent<CMessageMgr>();
					
					mm.title.text = data.title;
					mm.message_id = int.Parse(data.messageId);
					string[] startTimes = data.startDate.Split(' ');
					
					string[] endTimes = data.endDate.Split(' ');
					
					mm.date.text = startTimes[0] + " ~ " + endTimes[0];
					
					// Unity's Destroy takes effect at the end of the frame, so mm still runs
					// clickMessage on the next line.
					Destroy(messageMgr);
					
					mm.clickMessage();
				}
			}
			
			// This is the same unlock scan as in the certificate branch, without bHero; break
			// again limits it to one popup per start.
			for(int i = 0; i < userInfo.heroList.Count; i ++) {
				CHeroInfo info = userInfo.heroList[i];
				if(info.heroBuy == false) {
					if(info.heroId == "6")
					{
						// Hero "6" is unlocked by the brireVel forest tree count rather than by
						// level, as in the certificate branch above.
						if(userInfo.getBrireVelForestTreeCount() >= int.Parse(info.heroLockStar)) {
							
							if(!bool.Parse(PlayerPrefs.GetString(userInfo.getUserId() + info.heroGameName, "false"))) {
								CHeroPopup.SetHeroPopup(info.heroSprite, Localization.Get("popup_herounlock"), true, info.heroGrade);
								PlayerPrefs.SetString(userInfo.getUserId() + info.heroGameName, "true");
								break;
							}
						}
					}
					else
					{
						if(int.Parse(userInfo.getLevel()) >= int.Parse(info.heroLockStar)) {
							
							if(!bool.Parse(PlayerPrefs.GetString(userInfo.getUserId() + info.heroGameName, "false"))) {
								CHeroPopup.SetHeroPopup(info.heroSprite, Localization.Get("popup_herounlock"), true, info.heroGrade);
								PlayerPrefs.SetString(userInfo.getUserId() + info.heroGameName, "true");
								break;
							}
						}
					}
					

				}
			}
			
		}
		// The flag animation starts only when an active "World Map" object can be found.
		if(GameObject.Find("World Map")) {
			// Starts the endless flag animation; stageMgrsetWorldMapInfo restarts it.
			StartCoroutine("changeFlag", 0.2f);
		}
		
		
	}
	
	/// <summary>
	/// Instantiates the StageNavigation prefab at its own default transform; CStageNavigation.Start
	/// then chooses the recommended stage.
	/// </summary>
	public void OpenStageNavi()
	{
		Object loadStageNavi 
			= Resources.Load("Menu/Prefabs/StageNavigation");
		GameObject StageNavi 
			= (GameObject)Instantiate(loadStageNavi);
	}
	
	/// <summary>
	/// Unity runs OnEnable before Start, so on the first enable userInfo is still null and the
	/// refresh is skipped. Only later re-activations ask UserInfo to refill the header.
	/// </summary>
	public void OnEnable() {
		if(userInfo != null) {
			userInfo.SendMessage("setWorldMapInfo", this);
		}
	}
	
	/// <summary>
	/// FindChild reaches the "Hero Book" child even while it is inactive.
	/// </summary>
	public void openHeroBook() {
		GameObject heroBookObject 
			= GameObject.Find("UI Root").transform.FindChild("Hero Book").gameObject;
		heroBookObject.SetActive(true);
	}
	
	/// <summary>
	/// Only shows a popup tagged "FORESTMAP" with this manager as its owner.
	/// </summary>
	public void openForestMap() {

		CErrorPage.PopUp(Localization.Get("popup_forestmap"),"FORESTMAP",this);
	}

	/// <summary>
	/// Opens the browser with the user's email appended as a query value; openWebRank and
	/// openSchool below append it as the last path segment instead.
	/// </summary>
	public void openWebForestMap() {
		Application.OpenURL("http://map.forestapp.example/web/app_login_check.aspx?email=" + userInfo.getUserEmail());
	
	}
	
	public void openWebRank() {
		
		Application.OpenURL("https://game.forestapp.example/index.php/ranking/index/" + userInfo.getUserEmail());
	}
	
	public void openRank() {
		CErrorPage.PopUp(Localization.Get("popup_ranking"),"RANK",this);
	}
	
	public void openSchool() {
		Application.OpenURL("http://dev.game.forestapp.example/TP3_PHP/index.php/ranking/school/" + userInfo.getUserEmail());
		
	}
	
	public void openKakao() {
		Application.OpenURL("https://game.forestapp.example/index.php/event/kakaotalk1");
	}
	
	/// <summary>
	/// When already signed in, shows the achievements screen directly. Otherwise it shows the
	/// loading overlay and starts authentication, which is expected to end in AuthenticatedOK.
	/// </summary>
	public void openAchievement() {
		if(CGameManager.Instance.Authenticated)
		{
			Social.ShowAchievementsUI();
		}	
		else
		{
			loadingObject.SetActive(true);
			CGameManager.Instance.Authenticate();
		}
	}

	/// <summary>
	/// Hides the overlay whatever the outcome, and only after a successful sign-in pushes each
	/// achievement update in turn.
	/// </summary>
	public void AuthenticatedOK()
	{
		loadingObject.SetActive(false);
		
		if(CGameManager.Instance.Authenticated)
		{
			Debug.Log("CGameManager.Instance.Authenticated");
			CGooglePlayGame.Instance.Achievement();
			CGooglePlayGame.Instance.Achievement1();
			CGooglePlayGame.Instance.AchievementStageClear();
			CGooglePlayGame.Instance.AchievementTreeKing();
			CGooglePlayGame.Instance.AchievementNationKing();
			CGooglePlayGame.Instance.AchievementSchool();
			CGooglePlayGame.Instance.AchievementGoldSeed();
			CGooglePlayGame.Instance.AchievementSkillMaster();
			CGooglePlayGame.Instance.AchievementHeroSkillMaster();
			CGooglePlayGame.Instance.AchievementBuyHero();			
		}
	}
	
	/// <summary>
	/// There are three outcomes. In school mode a popup shows the stored message and the map stays
	/// active. Without a school name a picker is built. With a school name a guide shows the score
	/// and ranking. The last two hide the map.
	/// </summary>
	public void openInfiniteMode() {

		if(userInfo.infiniteSchoolMode) {
			CErrorPage.PopUp(userInfo.infiniteSchoolMessage,"Default",this);
		} else {
			if(userInfo.schoolName == string.Empty) {
				//학교 찾기
				Object schoolListPrefab = Resources.Load(MJCommonDefine.SCHOOL_LIST_PREFAB_PATH);
				GameObject schoolManager = (GameObject)Instantiate(schoolListPrefab, new Vector3(0f, 0f, 0f), Quaternion.identity);
				
				// Builds four school-type rows with index 0 to 3, type 1 and a fixed label per
				// index. Each row is parented to "SchoolGrid", which GameObject.Find can only
				// return while it is active.
				for(int i = 0; i < 4; i ++) {
					Debug.Log("school" + i);
					//스쿨 초기화.
					Object loadImage = Resources.Load(MJCommonDefine.SCHOOL_PREFAB_PATH);
					GameObject schoolPref 
					= (GameObject)Instantiate(loadImage, new Vector3(0f, 0f, 0f), Quaternion.identity);
					
					schoolPref.name = i + schoolPref.name;
					
					schoolPref.transform.parent = GameObject.Find("SchoolGrid").transform;
					
					
					CSchoolMgr mgr = schoolPref.GetComponent<CSchoolMgr>();
					if(i == 0) mgr.label.text = "초등학교";
					else if(i == 1) mgr.label.text = "중학교";
					else if(i == 2) mgr.label.text = "고등학교";
					else if(i == 3) mgr.label.text = "대학교";
					
					mgr.type = 1;
					mgr.index = i;
					
				}

				CSchoolListMgr schoolMgr = GameObject.Find("SchoolSelectList(Clone)").GetComponent<CSchoolListMgr>();
				
			} else {
				//학교 확인
				GameObject infiniteModeGuidePrefab = (GameObject)Resources.Load(MJCommonDefine.INFINITE_MODE_GUIDE_PREFAB_PATH);
				GameObject infiniteModeGuideObject = (GameObject)Instantiate(infiniteModeGuidePrefab, new Vector3(0f, 0f, 0f), Quaternion.identity);
				CInfiniteModeGuideMgr mgr = infiniteModeGuideObject.GetComponent<CInfiniteModeGuideMgr>();
				// The "#,0" format gives 12345 as "12,345", and 0 as "0".
				mgr.myPointLabel.text = int.Parse(userInfo.infiniteScore).ToString("#,0");
				// Like the score, the ranking goes through int.Parse, so a non-numeric value
				// throws. It is then wrapped in the fixed label text.
				mgr.myPointRanking.text = "(유저랭킹 " + int.Parse(userInfo.userRanking).ToString("#,0") + "위)";
				
				
			}
			gameObject.SetActive(false);
		}
		
	}

	/// <summary>
	/// Awake runs before Start, so the invite button is already hidden outside Korean before the
	/// first frame.
	/// </summary>
	void Awake() {
		if(Localization.language != "Korean")
		{
			kakaoInvite.SetActive(false);
		}
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	/// <summary>
	/// The running flag loop is stopped by name before a new one starts. Without this, two loops
	/// would advance the flag twice every 0.2 s.
	/// </summary>
	public void stageMgrsetWorldMapInfo() {
		userInfo.setWorldMapInfo(this);
		StopCoroutine("changeFlag");
		StartCoroutine("changeFlag", 0.2f);
		
	}
	
	/// <summary>
	/// The map moves opposite to the stage position, clamped to x in [-229, 229] and y in [-111,
	/// 111]. A stage at (300, -50) gives (-300, 50), which is clamped to (-229, 50).
	/// </summary>
	public void moveMap (Vector3 stagePosition) {
		
		float cameraPositionWidthX = -stagePosition.x;
		float cameraPositionWidthY = -stagePosition.y;
		
		if(cameraPositionWidthX > 229) {
			cameraPositionWidthX = 229;
		} 
		
		if(cameraPositionWidthX < -229) {
			cameraPositionWidthX = -229;
		}
		
		if(cameraPositionWidthY > 111)
		{
			cameraPositionWidthY = 111;
		}
		
		if(cameraPositionWidthY < -111)
		{
			cameraPositionWidthY = -111;
		}
		
		Map.transform.localPosition = new Vector3(cameraPositionWidthX, cameraPositionWidthY, 0);
	}
	
	/// <summary>
	/// Needs the keys star, bean, jewelry, tree, gauge, hero_icon, forest_icon, message_icon and
	/// level; a missing key throws KeyNotFoundException. The gauge must parse as a float, and the
	/// icon flags as "True" or "False" in any letter case.
	/// </summary>
	private void setStageMgrMapInfo (Dictionary<string, string> mapInfo) {
		//별, 콩, 보석
		starLabel.text = mapInfo["star"];
		beanLabel.text = mapInfo["bean"];
		jewelryLabel.text = mapInfo["jewelry"];
		treeNumberLabel.text = mapInfo["tree"];
		// The singular label is used only for the exact strings "0" and "1"; every other count
		// shows the plural.
		if(mapInfo["tree"] == "1" | mapInfo["tree"] == "0")
			treeLabel.text = "TREE";
		else
			treeLabel.text = "TREES";

		slider.value = float.Parse(mapInfo["gauge"]);
		
		newHeroIcon.SetActive(bool.Parse(mapInfo["hero_icon"]));
		newForestIcon.SetActive(bool.Parse(mapInfo["forest_icon"]));
		newMessageIcon.SetActive(bool.Parse(mapInfo["message_icon"]));
		
		
		Debug.Log("level" + mapInfo["level"]);
		
		userLevel.text = mapInfo["level"];
		// The medal steps up every five levels: 1–5 use icon 01, 6–10 use 02, and so on up to
		// 31–35 with 07, while 36 and above use 08. Level 12 therefore shows 03.
		int nLevel = int.Parse(mapInfo["level"]);
		if(nLevel < 6)
			medalSprite.spriteName = "gui_expedition map_gage bar_medal_icon_01";
		else if(nLevel < 11)
			medalSprite.spriteName = "gui_expedition map_gage bar_medal_icon_02";
		else if(nLevel < 16)
			medalSprite.spriteName = "gui_expedition map_gage bar_medal_icon_03";
		else if(nLevel < 21)
			medalSprite.spriteName = "gui_expedition map_gage bar_medal_icon_04";
		else if(nLevel < 26)
			medalSprite.spriteName = "gui_expedition map_gage bar_medal_icon_05";
		else if(nLevel < 31)
			medalSprite.spriteName = "gui_expedition map_gage bar_medal_icon_06";
		else if(nLevel < 36)
			medalSprite.spriteName = "gui_expedition map_gage bar_medal_icon_07";
		else medalSprite.spriteName = "gui_expedition map_gage bar_medal_icon_08";
		

	}
	
	/// <summary>
	/// Creates one stage button under WorldMap for each group key. Each button is initialised from
	/// the groupinfo entry for that key: x, y, iconspritename (passed twice) and stagecount. A key
	/// missing from groupinfo throws.
	/// </summary>
	private void setStageMgrStages (Dictionary<string, List<CStage>> stageGroupDic) {
		foreach(KeyValuePair<string, List<CStage>> pairs in stageGroupDic) {
			
			GameObject prefInstance 
			= (GameObject)Instantiate(stagePref, new Vector3(3f, 0f, 0f), Quaternion.identity);
			prefInstance.transform.parent = WorldMap.transform;
				
			// The JSON is loaded and parsed again for every group.
			TextAsset json = (TextAsset)Resources.Load("Intro/Datas/groupinfo", typeof(TextAsset));
			List<object> groupInfoList = (List<object>)CMiniJSON.Json.Deserialize(json.text);
			Dictionary<string, object> groupInfoDic = (Dictionary<string, object>)groupInfoList[0];
			Dictionary<string, object> groupInfo = (Dictionary<string, object>)groupInfoDic[pairs.Key.ToString()];
			
			prefInstance.gameObject.GetComponent<CStageButton>().Init(pairs.Key.ToString(), new Vector3(float.Parse(groupInfo["x"].ToString()), float.Parse(groupInfo["y"].ToString()), 0), groupInfo["iconspritename"].ToString(), false, true, groupInfo["iconspritename"].ToString(), int.Parse(groupInfo["stagecount"].ToString()));
			
		}
	}
	
	/// <summary>
	/// Opens the settings prefab and sends ViewOff to "View Mgr".
	/// </summary>
	private void settingClick() {
		Object loadImage = Resources.Load(MJCommonDefine.SETTING_PREFAB_PATH);
		GameObject setting 
			= (GameObject)Instantiate(loadImage, new Vector3(0f, 0f, 0f), Quaternion.identity);
		
		GameObject.Find("View Mgr").SendMessage("ViewOff");
	}
	
	/// <summary>
	/// Opens the message list, then adds one row per message under "Grid". Outside Korean the map
	/// is hidden and the method returns on the first pass, so no rows are added.
	/// </summary>
	private void messageClick() {
		Object loadImage = Resources.Load(MJCommonDefine.MESSAGE_LIST_PREFAB_PATH);
		Instantiate(loadImage, new Vector3(0f, 0f, 0f), Quaternion.identity);
		
		for(int i = 0; i < userInfo.messageList.Count; i ++) {
		if(Localization.language != "Korean")
		{
			gameObject.SetActive(false);
			return;
		}
			Debug.Log(i);
			
			GameObject messageMgr  
				= (GameObject)Instantiate(Resources.Load(MJCommonDefine.MESSAGE_PREFAB_PATH), new Vector3(0f, 0f, 0f), Quaternion.identity);
			messageMgr.name = i + messageMgr.name;
			
			messageMgr.transform.parent = GameObject.Find("Grid").transform;
			CMessageMgr mm = messageMgr.GetComponent<CMessageMgr>();
			
			CMessage m = userInfo.messageList[i];
			
			mm.title.text = m.title;
			
			mm.message_id = int.Parse(m.messageId);
			
			string[] startTimes = m.startDate.Split(' ');
			
			string[] endTimes = m.endDate.Split(' ');
			
			mm.date.text = startTimes[0] + " ~ " + endTimes[0];
			
			UISprite iconSprite = mm.icon.GetComponent<UISprite>();
			
			// Only types L, E, A and F set an icon; any other type keeps the prefab's own sprite.
			if(m.type == "L") {
				iconSprite.spriteName = "gui_message_list_icon_babytree";
			} else if(m.type == "E"){
				iconSprite.spriteName = "gui_message_list_icon_event";
			} else if(m.type == "A"){
				iconSprite.spriteName = "gui_message_list_icon_forest";
			} else if(m.type == "F"){
				iconSprite.spriteName = "gui_message_list_icon_emergency";
			}
			
		}
		
		gameObject.SetActive(false);
	}
	
	/// <summary>
	/// Builds the same certificate object as the CERTIFICATION branch of Start, but without the
	/// sound or reward setup.
	/// </summary>
	public void openCertification()
	{
		Object loadImage = Resources.Load(MJCommonDefine.CERTIFICATE_PREFAB_PATH);
        GameObject certification 
            = (GameObject)Instantiate(loadImage, new Vector3(0f, 0f, 0f), Quaternion.identity);
        certification.transform.parent =  GameObject.Find("UI Root").transform;
        certification.transform.localPosition = new Vector3(0f, 0f, 0f);
        certification.transform.localScale = new Vector3(1f, 1f, 1f);
	}
	
	/// <summary>
	/// Advances the flag through event1 → event2 → event3 → event4 → event1, one step every
	/// waitTime seconds. It then starts itself again by name, which is why
	/// StopCoroutine("changeFlag") can end it.
	/// </summary>
	private IEnumerator changeFlag(float waitTime)
	{
		yield return new WaitForSeconds(waitTime);
		
		if(infiniteModeFlag.spriteName == "gui_expedition map_menu_event1")
		{
			infiniteModeFlag.spriteName = "gui_expedition map_menu_event2";
		}
		else if(infiniteModeFlag.spriteName == "gui_expedition map_menu_event2")
		{
			infiniteModeFlag.spriteName = "gui_expedition map_menu_event3";
		}
		else if(infiniteModeFlag.spriteName == "gui_expedition map_menu_event3")
		{
			infiniteModeFlag.spriteName = "gui_expedition map_menu_event4";
		}
		else if(infiniteModeFlag.spriteName == "gui_expedition map_menu_event4")
		{
			infiniteModeFlag.spriteName = "gui_expedition map_menu_event1";
		}
		
		StartCoroutine("changeFlag", 0.2f);
		
	}
	
}
