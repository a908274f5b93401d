/*
 * Runs the hero book screen. Start finds the shared UserInfo, shows the jewel and bean totals, and
 * builds one row per hero, clicking the row of the hero flagged as selected. setHeroInfo then
 * fills the detail panel for one hero and records it in selectedHero, which select, BuyHero and
 * the three UpgradeSkill methods later act on. Those methods show the black overlay and pass this
 * component to UserInfo. The shop and popup methods either hide this object or record which shop
 * errorBtn should open. Start must run first, since every other method reads userInfo.
 */
using UnityEngine;
using System.Collections.Generic;

public class CHeroBookMgr : MonoBehaviour {

	public GameObject blackScreen;
	protected UserInfo userInfo;
	protected Object heroPrefObject;
	public Transform heroListParent;
	public UILabel star;
	public UILabel bean;
	public UISprite heroface;
	public UILabel heroKoreaName;
	public UILabel heroDesc;
	public UISprite skill1;    public UISprite skill2;    public UISprite skill3;
	public UISprite skill1Clicked;    public UISprite skill2Clicked;    public UISprite skill3Clicked;
	public UILabel sk1Name;    public UILabel sk2Name;    public UILabel sk3Name;
	public UILabel sk1Level;    public UILabel sk2Level;    public UILabel sk3Level;
	public UILabel sk1Desc;    public UILabel sk2Desc;    public UILabel sk3Desc;
	public UILabel sk1Info;    public UILabel sk2Info;    public UILabel sk3Info;
	public UILabel sk1UpgradePrice;    public UILabel sk2UpgradePrice;    public UILabel sk3UpgradePrice;
	public GameObject buttonUpgrade1;    public GameObject buttonUpgrade2;    public GameObject buttonUpgrade3;
	public GameObject usingHero;
	public GameObject notUsingHero;
	public GameObject buttonSelect;
	public GameObject buttonBuy;
	public UILabel buyInfoLabel1;
	public UILabel buyInfoLabel2;
	public UILabel buyInfoLabel3;
	public UILabel heroPrice;
	public UISprite heroBuySprite;
	
	public UISprite heroDistance;
	public UISprite heroPower1;    
	public UISprite heroPower2;    
	public UISprite heroPower3;    
	public UISprite heroPower4;    
	public UISprite heroPower5;

    /// <summary>
    /// Set by openGoldBean (true) and openJewelry (false), then read by errorBtn to choose which
    /// shop view to open.
    /// </summary>
    protected bool goldBeanErrorPopUp;

    public UIButton buyButton;

	/// <summary>
	/// Rows are kept so a redraw reuses them. Index i here matches index i in userInfo.heroList.
	/// </summary>
	private List<GameObject> heroList = new List<GameObject> ();

	/// <summary>
	/// Stays empty until setHeroInfo runs for the first time. select, BuyHero and the UpgradeSkill
	/// methods all look up the hero by this name.
	/// </summary>
	private string selectedHero = string.Empty;

	/// <summary>
	/// drawHeroList(true) sends OnClick to the row of the hero already marked selected, so the
	/// detail panel opens already filled.
	/// </summary>
	void Start () {		userInfo = GameObject.Find("GameInfo").GetComponent<UserInfo>();		heroPrefObject = Resources.Load(MJCommonDefine.HERO_PREFAB_PATH);		setMoney ();		drawHeroList(true);    }	    // Update is called once per frame    void Update () {            }    
	
	void setMoney(){
		int nowJewelCount = userInfo.getJewelryCount ();
		// The bean count arrives as a string and is parsed here, so a value that is not a number
		// throws before either label is set.
		int nowBeanCount = int.Parse (userInfo.getBeanCountStr ());
		
		// The "n0" format adds group separators and no decimals, so 12345 shows as "12,345" under
		// a comma-grouping culture.
		star.text = nowJewelCount.ToString ("n0");
		bean.text = nowBeanCount.ToString ("n0");
	}
	
	/// <summary>
	/// Destroy only takes effect at the end of the frame, so the ViewMgr lookup and call below
	/// still run.
	/// </summary>
	void ViewWorldMap() {		Destroy(this.gameObject);				ViewMgr viewMgr = GameObject.Find("View Mgr").GetComponent<ViewMgr>();		viewMgr.ViewWorldMap();    }
	
	/// <summary>
	/// With select true, each hero flagged heroSelect gets a click. With select false, the row at
	/// selectedHero's index gets the click, and it does so on every pass of the loop.
	/// </summary>
	void drawHeroList (bool select) {

		for ( int i = 0 ; i < userInfo.heroList.Count; i++) {
			GameObject heroRow = null;
			if(heroList.Count == userInfo.heroList.Count) {
				heroRow = heroList[i];
			}else {
				heroRow = (GameObject)Instantiate(heroPrefObject, new Vector3(3.0f, 0.0f, 0.0f), Quaternion.identity);
			}
			heroRow.transform.parent = heroListParent;

			// DontRequireReceiver keeps SendMessage from logging an error when no component on the
			// row handles SetHero or OnClick.
			heroRow.SendMessage("SetHero",userInfo.heroList[i], SendMessageOptions.DontRequireReceiver);
			
			if(heroList.Count != userInfo.heroList.Count) {
				heroList.Add(heroRow);
			}
			
			if( select ) {
				if( userInfo.heroList [i].heroSelect ) {
					heroList[i].SendMessage ("OnClick", SendMessageOptions.DontRequireReceiver);
				}
			}else {
				int index = userInfo.selectHeroIndex(selectedHero);

				heroList[index].SendMessage ("OnClick", SendMessageOptions.DontRequireReceiver);
			}
			
		}
	}
	
	public void setHeroInfo(string clickHeroName) {
		Debug.Log("selected hero  = " + clickHeroName);
		CHeroInfo heroInfo = userInfo.getHeroInfo(clickHeroName);

		//setting default toggle

		if(selectedHero != clickHeroName) {
			skill1.transform.parent.gameObject.GetComponent<UIToggle>().value = true;

		}

		this.heroDistance.spriteName = "gui_hero book_distance_icon"+heroInfo.heroDistance;
		
		// All five power markers are hidden first, then the switch turns on the first N. Any
		// heroPower other than "1" to "5" leaves all five hidden.
		this.heroPower1.gameObject.SetActive(false);
		this.heroPower2.gameObject.SetActive(false);
		this.heroPower3.gameObject.SetActive(false);
		this.heroPower4.gameObject.SetActive(false);
		this.heroPower5.gameObject.SetActive(false);
		
		switch(heroInfo.heroPower) {			case "1":         		this.heroPower1.gameObject.SetActive(true);                break;
			case "2":     			this.heroPower1.gameObject.SetActive(true);             this.heroPower2.gameObject.SetActive(true);                break;
			case "3":     			this.heroPower1.gameObject.SetActive(true);             this.heroPower2.gameObject.SetActive(true);             this.heroPower3.gameObject.SetActive(true);                break;            		case "4":     			this.heroPower1.gameObject.SetActive(true);             this.heroPower2.gameObject.SetActive(true);             this.heroPower3.gameObject.SetActive(true);            this.heroPower4.gameObject.SetActive(true);                break;
			case "5":     			this.heroPower1.gameObject.SetActive(true);             this.heroPower2.gameObject.SetActive(true);             this.heroPower3.gameObject.SetActive(true);             this.heroPower4.gameObject.SetActive(true);             this.heroPower5.gameObject.SetActive(true);                break;
		}

		heroface.spriteName = heroInfo.heroFaceSprite;		heroKoreaName.text = heroInfo.heroKoreaName;		heroDesc.text = heroInfo.heroDesc;				skill1.spriteName = heroInfo.heroSkill1.skillInfo.skillSprite;        skill2.spriteName = heroInfo.heroSkill2.skillInfo.skillSprite;        skill3.spriteName = heroInfo.heroSkill3.skillInfo.skillSprite;
		
		// The "clicked" sprites reuse each skill sprite name with "_disable" appended.
		skill1Clicked.spriteName = heroInfo.heroSkill1.skillInfo.skillSprite + "_disable";
		skill2Clicked.spriteName = heroInfo.heroSkill2.skillInfo.skillSprite + "_disable";
		skill3Clicked.spriteName = heroInfo.heroSkill3.skillInfo.skillSprite + "_disable";
		
		
		
		sk1Level.text = "Lv." + heroInfo.heroSkill1.skillInfo.skillLevel;        sk2Level.text = "Lv." + heroInfo.heroSkill2.skillInfo.skillLevel;        sk3Level.text = "Lv." + heroInfo.heroSkill3.skillInfo.skillLevel;				sk1Desc.text = heroInfo.heroSkill1.skillInfo.skillDesc;        sk2Desc.text = heroInfo.heroSkill2.skillInfo.skillDesc;        sk3Desc.text = heroInfo.heroSkill3.skillInfo.skillDesc;				sk1Name.text = heroInfo.heroSkill1.skillInfo.skillName;        sk2Name.text = heroInfo.heroSkill2.skillInfo.skillName;        sk3Name.text = heroInfo.heroSkill3.skillInfo.skillName;
		
		string sk1InfoTemp = GetSkillInfo(heroInfo.heroSkill1.skillInfo.skillInfo, heroInfo.heroSkill1.attackInfo);
		string sk2InfoTemp = GetSkillInfo(heroInfo.heroSkill2.skillInfo.skillInfo, heroInfo.heroSkill2.attackInfo);
		string sk3InfoTemp = GetSkillInfo(heroInfo.heroSkill3.skillInfo.skillInfo, heroInfo.heroSkill3.attackInfo);
		
		sk1Info.text = sk1InfoTemp;        sk2Info.text = sk2InfoTemp;        sk3Info.text = sk3InfoTemp;
		
		// The upgrade price is the base price plus one level step for each level above 1. With
		// skillPrice 100, skillLevelPrice 50 and skillLevel 3, it is 100 + 50 * 2 = 200, shown as
		// "200". At level 1 it is just the base price.
		sk1UpgradePrice.text = (heroInfo.heroSkill1.skillInfo.skillPrice + (heroInfo.heroSkill1.skillInfo.skillLevelPrice * (heroInfo.heroSkill1.skillInfo.skillLevel - 1))).ToString("N0"); ;
		sk2UpgradePrice.text = (heroInfo.heroSkill2.skillInfo.skillPrice + (heroInfo.heroSkill2.skillInfo.skillLevelPrice * (heroInfo.heroSkill2.skillInfo.skillLevel - 1))).ToString("N0"); ;
		sk3UpgradePrice.text = (heroInfo.heroSkill3.skillInfo.skillPrice + (heroInfo.heroSkill3.skillInfo.skillLevelPrice * (heroInfo.heroSkill3.skillInfo.skillLevel - 1))).ToString("N0"); ;
	
		var whatHeroState = "lockClose"; //lockClose or lockOpen or areadyBuy
		
		// heroLockStar is compared against the user's level, and both are parsed with int.Parse,
		// so a non-numeric value throws here.
		var levelGoal = int.Parse(heroInfo.heroLockStar);
		if(heroInfo.heroBuy) {
			whatHeroState = "areadyBuy";
		}else {
			if(int.Parse(userInfo.getLevel ()) >= levelGoal) {
				whatHeroState = "lockOpen";
			}else {
				whatHeroState = "lockClose";
			}
		}

		// Hero "6" replaces the level rule with the BrireVel forest tree count. It unlocks only
		// when the tree count is strictly greater than heroLockStar.
		if (heroInfo.heroId == "6") {
			if(heroInfo.heroBuy) {
				whatHeroState = "areadyBuy";
			}else {
				if (userInfo.getBrireVelForestTreeCount () > int.Parse (heroInfo.heroLockStar)) {
					whatHeroState = "lockOpen";
				} else {
					whatHeroState = "lockClose";
				}
			}
		}


		// "lockClose" and "lockOpen" give the same buttons: buy shown, select and upgrades hidden.
		// Only "areadyBuy" shows select and all three upgrade buttons.
		switch(whatHeroState) {
		case "lockClose" :
			//lock상태.
			
			buttonSelect.SetActive(false);
			buttonBuy.SetActive(true);
			
			buttonUpgrade1.SetActive(false);
			buttonUpgrade2.SetActive(false);
			buttonUpgrade3.SetActive(false);         	
			break;
		case "lockOpen" : 
			//lock상태                             
			buttonSelect.SetActive(false);
			buttonBuy.SetActive(true);
			
			buttonUpgrade1.SetActive(false);
			buttonUpgrade2.SetActive(false);
			buttonUpgrade3.SetActive(false);   
			break;
		case "areadyBuy" : 
			//구매 완료
			buttonSelect.SetActive(true);
			buttonBuy.SetActive(false);
			
			buttonUpgrade1.SetActive(true);
			buttonUpgrade2.SetActive(true);
			buttonUpgrade3.SetActive(true);
			break;
		}

		// This block picks the buy label, button sprite and price. It does not depend on whether
		// the hero is bought. For hero "6", a tree count at least equal to heroLockStar shows
		// heroPrice with the seed button. Otherwise it shows the goal text and heroLockPrice.
		if (heroInfo.heroId == "6") {
			if (userInfo.getBrireVelForestTreeCount () >= int.Parse (heroInfo.heroLockStar)) {
				buyInfoLabel1.gameObject.SetActive(false);
				buyInfoLabel2.gameObject.SetActive(false);
				buyInfoLabel3.gameObject.SetActive(true);
				
				buyButton.normalSprite = "gui_hero book_buy_seed_btn";
				heroBuySprite.spriteName = "gui_hero book_buy_seed_btn";
				
				heroPrice.text = heroInfo.heroPrice;

			}else {
				Debug.Log(heroInfo.heroLockStar + " B " + userInfo.getStarCount());
				
				buyInfoLabel1.gameObject.SetActive(true);
				buyInfoLabel2.gameObject.SetActive(true);
				buyInfoLabel3.gameObject.SetActive(false);
				buyInfoLabel2.text = Localization.Get("menu_brirevel_herobook_goal");
				buyButton.normalSprite = "gui_hero book_buy_ko_btn";
				heroBuySprite.spriteName = "gui_hero book_buy_ko_btn";

				heroPrice.text = heroInfo.heroLockPrice;
			}
		}else {
			// Same choice for other heroes, based on the level. With heroLockStar "5" and level
			// "7", label 3 and heroPrice are shown. At level "3", labels 1 and 2 show the goal
			// built around "5".
			if(int.Parse(heroInfo.heroLockStar) <= int.Parse(userInfo.getLevel ())) {
				buyInfoLabel1.gameObject.SetActive(false);
				buyInfoLabel2.gameObject.SetActive(false);
				buyInfoLabel3.gameObject.SetActive(true);
				
				buyButton.normalSprite = "gui_hero book_buy_seed_btn";
				heroBuySprite.spriteName = "gui_hero book_buy_seed_btn";
				
				heroPrice.text = heroInfo.heroPrice;

			}else {
				Debug.Log(heroInfo.heroLockStar + " B " + userInfo.getStarCount());
				
				buyInfoLabel1.gameObject.SetActive(true);
				buyInfoLabel2.gameObject.SetActive(true);
				buyInfoLabel3.gameObject.SetActive(false);
				
				buyInfoLabel2.text = Localization.Get ("menu_herobook_goal_prefix") + heroInfo.heroLockStar +  Localization.Get ("menu_herobook_goal_postfix");
				buyButton.normalSprite = "gui_hero book_buy_ko_btn";
				heroBuySprite.spriteName = "gui_hero book_buy_ko_btn";
				heroPrice.text = heroInfo.heroLockPrice;
			}
		}

		// This runs after the state switch, so a skill at level 10 or higher hides its upgrade
		// button even for a bought hero.
		if(heroInfo.heroSkill1.skillInfo.skillLevel >= 10) {
			buttonUpgrade1.SetActive(false);
		}
		if(heroInfo.heroSkill2.skillInfo.skillLevel >= 10) {
			buttonUpgrade2.SetActive(false);
		}
		if(heroInfo.heroSkill3.skillInfo.skillLevel >= 10) {
			buttonUpgrade3.SetActive(false);
		}


		if(heroInfo.heroSelect) {
			usingHero.SetActive(true);
			notUsingHero.SetActive(false);
		}else {
			usingHero.SetActive(false);
			notUsingHero.SetActive(true);
		}
			
		selectedHero = clickHeroName;
	}

	/// <summary>
	/// Maps a skill-type code to localized text followed by values from attackInfo, with a newline
	/// between two parts. Code "2" shows moveDelaySpeed times 100, so 0.3 becomes 30. Code "5"
	/// shows continueDamageCount times continueDamageTime, so 4 and 0.5 give 2. Code "6" triples
	/// damageValue. Any unmatched code returns an empty string.
	/// </summary>
	public string GetSkillInfo(string skillInfo, CAttackInfo attackInfo) {
		switch(skillInfo) {			case "1" : return Localization.Get ("menu_hero_dmg") + attackInfo.damageValue;			case "2" : return Localization.Get ("menu_hero_slow") + (attackInfo.moveDelaySpeed * 100f) + "\n" + Localization.Get ("menu_hero_duration") + attackInfo.moveDelayTime;			case "3" : return Localization.Get ("menu_hero_dmg") + attackInfo.damageValue + "\n" + Localization.Get ("menu_hero_multidmg");			case "4" : return Localization.Get ("menu_hero_dmg") + attackInfo.damageValue + "\n" + Localization.Get ("menu_hero_multidmg");			case "5" : return  Localization.Get ("menu_hero_adddmg") + attackInfo.continueDamageValue + "\n" + Localization.Get ("menu_hero_duration_dmg") + (attackInfo.continueDamageCount * attackInfo.continueDamageTime);			case "6" : return Localization.Get ("menu_hero_dmg") + (attackInfo.damageValue * 3);			case "7" : return Localization.Get ("menu_hero_adddmg") + attackInfo.continueDamageValue + "\n" + Localization.Get ("menu_hero_duration_live") + attackInfo.shotLifeTime;			case "8" : return Localization.Get ("menu_hero_duration_fear") + attackInfo.moveDelayTime + "\n" + Localization.Get ("menu_hero_duration_live") + attackInfo.shotLifeTime; 			case "9" : return Localization.Get ("menu_hero_dmg") + attackInfo.damageValue + "\n" + Localization.Get ("menu_hero_duration") + "10"; 			case "10" : return Localization.Get ("menu_hero_duration_stop") + attackInfo.continueDamageTime; 			case "11" : return Localization.Get ("menu_hero_dmg") + attackInfo.damageValue + "\n" + Localization.Get ("menu_hero_duration_run") + attackInfo.shotLifeTime; 		} 		return string.Empty;
	}

	/// <summary>
	/// Does nothing when the hero is already selected. Otherwise it shows the overlay, may play a
	/// voice clip, and asks UserInfo to change the selection.
	/// </summary>
	public void select() {
		CHeroInfo heroInfo = userInfo.getHeroInfo(selectedHero);
		if(!heroInfo.heroSelect) {
			onBlackScreen();
			Debug.Log("select " + selectedHero);
			
			// The setting is stored as a string and parsed with bool.Parse. Sound plays when it
			// parses to false, and a stored value other than "true" or "false" throws.
			var soundStr = PlayerPrefs.GetString(MJCommonDefine.SETTING_SOUND_ON_OFF, "false");
			if(bool.Parse(soundStr) == false) {
				// The AudioSource is added once and reused on later selections, unlike the
				// UpgradeSkill methods, which add a fresh one each time.
				if(this.gameObject.GetComponent<AudioSource>() == null) {
					this.gameObject.AddComponent<AudioSource>();
				}
			
				AudioSource powerSound = this.gameObject.GetComponent<AudioSource>();
				powerSound.playOnAwake = false;
				
				// A name other than HERO1 to HERO6 leaves whatever clip the source already holds.
				if(selectedHero == "HERO1") {
					powerSound.clip = Resources.Load(MJCommonDefine.SOUND_REDWOOD_SELECT) as AudioClip;
				}else if(selectedHero == "HERO2") {
					powerSound.clip = Resources.Load(MJCommonDefine.SOUND_SOMI_SELECT) as AudioClip;
				}else if(selectedHero == "HERO3") {
					powerSound.clip = Resources.Load(MJCommonDefine.SOUND_MANCO_SELECT) as AudioClip;
				}else if(selectedHero == "HERO4") {
					powerSound.clip = Resources.Load(MJCommonDefine.SOUND_MORAE_SELECT) as AudioClip;
				}else if(selectedHero == "HERO5") {
					powerSound.clip = Resources.Load(MJCommonDefine.SOUND_NIMBU_SELECT) as AudioClip;
				}else if(selectedHero == "HERO6") {
					powerSound.clip = Resources.Load(MJCommonDefine.SOUND_DOUBELA_SELECT) as AudioClip;
				}
			
				powerSound.Play();
			}
			
			userInfo.setSelectHero(this, selectedHero);
		}
	}


	/// <summary>
	/// The list argument is ignored. The list is redrawn and the hero flagged as selected is
	/// clicked again. Nothing in this class calls this method.
	/// </summary>
	void setHeroListSelect(List<CHeroInfo> userHeroList) {
		drawHeroList (true);
	}

	/// <summary>
	/// Removes the AudioSource returned by GetComponent. It runs one second after an upgrade sound
	/// starts, through Invoke.
	/// </summary>
	public void destroySound (){
		Debug.Log ("destroySound");
		AudioSource powerSound = this.gameObject.GetComponent<AudioSource>();
		Destroy(powerSound);
	}

	/// <summary>
	/// Each call adds a new AudioSource for the upgrade sound and schedules destroySound for one
	/// second later. The numeric argument to upgradeSkill is the skill slot, here 1.
	/// </summary>
	public void UpgradeSkill1 (){
		
		var soundStr = PlayerPrefs.GetString(MJCommonDefine.SETTING_SOUND_ON_OFF, "false");
		if(bool.Parse(soundStr) == false) {
			AudioSource powerSound;
			powerSound = this.gameObject.AddComponent<AudioSource>();			powerSound.clip = Resources.Load(MJCommonDefine.SOUND_UPGRADE) as AudioClip;			powerSound.Play();
			Invoke("destroySound",1.0f);
			
		}
		
		Debug.Log("UpgradeSkill1 " + selectedHero);

		onBlackScreen();
		userInfo.upgradeSkill (this, 1, selectedHero);
	}
	/// <summary>
	/// Same as UpgradeSkill1 for skill slot 2.
	/// </summary>
	public void UpgradeSkill2 (){
		
		var soundStr = PlayerPrefs.GetString(MJCommonDefine.SETTING_SOUND_ON_OFF, "false");
		if(bool.Parse(soundStr) == false) {
			AudioSource powerSound;
			powerSound = this.gameObject.AddComponent<AudioSource>();			powerSound.clip = Resources.Load(MJCommonDefine.SOUND_UPGRADE) as AudioClip;			powerSound.Play();
			Invoke("destroySound",1.0f);
			
		}
		
		Debug.Log("UpgradeSkill2 " + selectedHero);
		onBlackScreen();
		userInfo.upgradeSkill (this, 2,selectedHero);
	}
	/// <summary>
	/// Same as UpgradeSkill1 for skill slot 3.
	/// </summary>
	public void UpgradeSkill3 (){
		
		var soundStr = PlayerPrefs.GetString(MJCommonDefine.SETTING_SOUND_ON_OFF, "false");
		if(bool.Parse(soundStr) == false) {
			AudioSource powerSound;
			powerSound = this.gameObject.AddComponent<AudioSource>();			powerSound.clip = Resources.Load(MJCommonDefine.SOUND_UPGRADE) as AudioClip;			powerSound.Play();
			Invoke("destroySound",1.0f);
			
		}
		
		Debug.Log("UpgradeSkill3 " + selectedHero);
		onBlackScreen();
		userInfo.upgradeSkill (this, 3,selectedHero);
	}

	/// <summary>
	/// The list argument is ignored. The list is redrawn and the row of selectedHero is clicked
	/// instead of the flagged hero. Nothing in this class calls this method.
	/// </summary>
	void setHeroListNotSelect(List<CHeroInfo> userHeroList) {
		drawHeroList (false);
	}

	/// <summary>
	/// Only hides the overlay. Nothing in this class calls it after the requests that show it.
	/// </summary>
	public void offBlackScreen() {
		blackScreen.SetActive (false);
	}

	/// <summary>
	/// Shown before each UserInfo request in select, BuyHero and the UpgradeSkill methods.
	/// </summary>
	public void onBlackScreen() {
		blackScreen.SetActive (true);
	}

	/// <summary>
	/// The flag must be set before the popup opens, because errorBtn reads it when the popup
	/// answers.
	/// </summary>
	public void openGoldBean(){
		goldBeanErrorPopUp = true;
		
		CErrorPage.PopUp(Localization.Get ("popup_getseed"), "Stage", this);
	}

	public void openJewelry(){
		goldBeanErrorPopUp = false;

		CErrorPage.PopUp(Localization.Get ("popup_getjewerly"), "Stage", this);
	}

	/// <summary>
	/// A true value opens the shop chosen by goldBeanErrorPopUp. A false value does nothing.
	/// </summary>
	public void errorBtn(bool value){
		if(value) {

			ViewMgr viewMgr = GameObject.Find("View Mgr").GetComponent<ViewMgr>();

			if(goldBeanErrorPopUp) {
				viewMgr.ViewGoldBean();
			}else {
				viewMgr.ViewJewelry();
			}
		}
	}

	/// <summary>
	/// Uses the same thresholds as the label block in setHeroInfo. Hero "6" compares against the
	/// tree count and others against the level. Meeting the threshold calls setBuyHero, otherwise
	/// buyHeroJewelry.
	/// </summary>
	public void BuyHero() {
		
		CHeroInfo heroInfo = userInfo.getHeroInfo(selectedHero);
		
		if (heroInfo.heroId == "6") {
			if (int.Parse (heroInfo.heroLockStar) <= userInfo.getBrireVelForestTreeCount ()) {
				//퀘스트 완료.
				Debug.Log ("1select : " + selectedHero);		
				
				onBlackScreen ();
				userInfo.setBuyHero (this, selectedHero);
				Debug.Log ("2buy Hero" + selectedHero);
			} else {
				//보석 구매
				Debug.Log ("3select : " + selectedHero);
				onBlackScreen ();
				userInfo.buyHeroJewelry (this, selectedHero);
				Debug.Log ("4buy Hero");
			}
		} else {
			if (int.Parse (heroInfo.heroLockStar) <= int.Parse (userInfo.getLevel()) ) {
				Debug.Log ("select : " + selectedHero);		
				
				onBlackScreen ();
				userInfo.setBuyHero (this, selectedHero);
				Debug.Log ("buy Hero" + selectedHero);
			} else {
				//보석 구매
				Debug.Log ("select : " + selectedHero);
				onBlackScreen ();
				userInfo.buyHeroJewelry (this, selectedHero);
				Debug.Log ("buy Hero");
			}
		}
		
	}

    /// <summary>
    /// Creates the jewelry shop at the origin, gives it mode "HEROBOOK" and a reference to this
    /// object, then deactivates this object. Deactivating rather than destroying keeps fields such
    /// as selectedHero intact.
    /// </summary>
    public void onJewelryView()
    {
        Debug.Log("onJewelryView");

        Object jewelryObject = Resources.Load(MJCommonDefine.JEWELRY_PREFAB_PATH);

        GameObject jewelryShop = (GameObject)Instantiate(jewelryObject, new Vector3(0.0f, 0.0f, 0.0f), Quaternion.identity);

        CJewelryMgr jewelryMgr = jewelryShop.GetComponent<CJewelryMgr>();
        jewelryMgr.mode = "HEROBOOK";
        jewelryMgr.herobook = this.gameObject;

        this.gameObject.SetActive(false);

    }

    /// <summary>
    /// Same pattern as onJewelryView, for the gold bean shop.
    /// </summary>
    public void onGoldSeedView()
    {
        Debug.Log("onGoldSeedView");

        Object goldBeanObject = Resources.Load(MJCommonDefine.GOLDBEAN_PREFAB_PATH);

        GameObject goldBeanShop = (GameObject)Instantiate(goldBeanObject, new Vector3(0.0f, 0.0f, 0.0f), Quaternion.identity);

        CGoldBeanMgr goldBeanMgr = goldBeanShop.GetComponent<CGoldBeanMgr>();
        goldBeanMgr.mode = "HEROBOOK";
        goldBeanMgr.herobook = this.gameObject;

        this.gameObject.SetActive(false);
    }
}
