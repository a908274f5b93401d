/*
 * Drives a hero screen. On enabling it finds UserInfo on the GameInfo object, hands this manager
 * to userInfo.setHeroList and shows the star and bean counts. setHeroList fills heroListParent
 * with one row per CHeroInfo and replays an OnClick on a row. setHeroInfo fills the face,
 * description, three skill panels and prices for one hero, and picks which of the select, buy and
 * upgrade buttons appear. selectedHero carries the last shown hero's name between these calls and
 * is read by the select, upgrade and buy handlers, which log and raise blackScreen.
 */
using UnityEngine;
using System.Collections.Generic;


public class CHeroMgr : MonoBehaviour {
    public GameObject viewMgr;
    public UISprite heroface;
    public UISprite heroPost;
    public UISprite grade;
    public UILabel heroDesc;

    public UISprite skill1, skill2, skill3;
    public UISprite skill1Clicked, skill2Clicked, skill3Clicked;

    public UILabel sk1Desc, sk2Desc, sk3Desc;
    public UILabel sk1Info, sk2Info, sk3Info;
    public UILabel sk1Name, sk2Name, sk3Name;
    public UILabel sk1Level, sk2Level, sk3Level;
    public UILabel sk1UpgradePrice, sk2UpgradePrice, sk3UpgradePrice;
    public UILabel star, bean;
    public GameObject buttonSelect, Selected;
    public GameObject buttonBuy, buttonUpgrade1, buttonUpgrade2, buttonUpgrade3;

    public UILabel heroPrice;

    public Transform heroListParent;
    public GameObject heroPref;
    public GameObject goldBeanPref;
    /// <summary>
    /// Set in OnEnable and left null when no GameInfo object exists; setMoney, setHeroList,
    /// setHeroInfo and BuyHero all read it.
    /// </summary>
    protected UserInfo userInfo;
    /// <summary>
    /// Name of the hero last shown by setHeroInfo. It is written at the end of that method, so the
    /// comparison inside it still sees the previous hero.
    /// </summary>
    private string selectedHero = string.Empty;
    /// <summary>
    /// Row objects in the same order as the last list given to setHeroList, so index i matches
    /// userHeroList[i].
    /// </summary>
    private List<GameObject> heroList = new List<GameObject>();

    public GameObject blackScreen;
    public UILabel heroKoreaName;

    // Use this for initialization
    void Start () {
	}

    void OnEnable()
    {
        // Without a GameInfo object the method returns before userInfo is set, so the money labels
        // and rows are left untouched.
        if(GameObject.Find("GameInfo") == null)
        {
            return;
        }
        Debug.Log("CHeroMgr Start");
        userInfo = GameObject.Find ("GameInfo").GetComponent<UserInfo>();
        userInfo.setHeroList (this);

        setMoney ();
    }

    void setMoney()
    {
        // The counts arrive as strings and are parsed first; int.Parse throws on empty or
        // non-numeric text. The "n0" format adds group separators and no decimals, e.g. 1234567
        // becomes 1,234,567 under a comma culture.
        int iStar = int.Parse(userInfo.getStarCountStr ());
        int iBean = int.Parse(userInfo.getBeanCountStr ());

        star.text = iStar.ToString("n0");
        bean.text = iBean.ToString ("n0");
    }

    /// <summary>
    /// Reuses the existing rows only when their count equals the incoming list, so reopening with
    /// the same heroes updates rows in place; any size change replaces the old rows with a whole
    /// new set.
    /// </summary>
    void setHeroList(List<CHeroInfo> userHeroList, bool select)
    {
        bool isSameCount = heroList.Count == userHeroList.Count;
        if(!isSameCount)
        {
            foreach(GameObject oldHeroObject in heroList)
            {
                Destroy(oldHeroObject);
            }
            heroList.Clear();
        }
        for(int i = 0; i < userHeroList.Count; i++)
        {
            GameObject heroObject;
            if(isSameCount)
            {
                heroObject = heroList[i];
            }
            else
            {
                // New rows are created at x = 3 before being reparented. Setting Transform.parent
                // keeps the world position.
                heroObject = (GameObject)Instantiate(heroPref, new Vector3(3.0f, 0, 0), Quaternion.identity);
            }
            heroObject.transform.parent = heroListParent;
            // DontRequireReceiver lets a row without a SetHero handler pass silently.
            heroObject.SendMessage("SetHero", userHeroList[i], SendMessageOptions.DontRequireReceiver);
            if (isSameCount)
            {
            }
            else
            {
                heroList.Add(heroObject);
            }

            // With select true, each row whose hero has heroSelect set receives OnClick. With
            // false, the row at userInfo.selectHeroIndex(selectedHero) receives it, replaying the
            // hero shown before. A row carrying CHeroSelect answers OnClick by passing its
            // GameObject name to userInfo.setHero.
            if(select)
            {
                if (userHeroList[i].heroSelect == true)
                {
                    heroList[i].SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
                }
            }
            else
            {
                int iSelect = userInfo.selectHeroIndex(selectedHero);
                heroList[iSelect].SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
            }
        }
    }

    /// <summary>
    /// This method and its siblings have no caller in this class. Unity's SendMessage can reach
    /// private methods by name.
    /// </summary>
    void setHeroListNotSelect(List<CHeroInfo> userHeroList)
    {
        setHeroList(userHeroList, false);
    }


    void setHeroListSelect(List<CHeroInfo> userHeroList)
    {
        setHeroList(userHeroList, true);
    }


    /// <summary>
    /// Reads userInfo for the star count, so it needs OnEnable to have found GameInfo first.
    /// </summary>
    void setHeroInfo(CHeroInfo hero)
    {
        string heroName = hero.heroName;
        Debug.Log("selected hero  = " + heroName);
        // Switching to a different hero turns the first skill's toggle on; reshowing the same hero
        // keeps the chosen skill tab.
        if (selectedHero != heroName)
        {
            skill1.transform.parent.gameObject.GetComponent<UIToggle>().value = true;
        }
        heroface.spriteName = hero.heroFaceSprite;
        heroKoreaName.text = hero.heroKoreaName;
        heroDesc.text = hero.heroDesc;
        skill1.spriteName = hero.heroSkill1.skillInfo.skillSprite;
        skill2.spriteName = hero.heroSkill2.skillInfo.skillSprite;
        skill3.spriteName = hero.heroSkill3.skillInfo.skillSprite;

        // The clicked state uses the same sprite name with "_disable" appended, so the atlas needs
        // both names.
        skill1Clicked.spriteName = hero.heroSkill1.skillInfo.skillSprite + "_disable";
        skill2Clicked.spriteName = hero.heroSkill2.skillInfo.skillSprite + "_disable";
        skill3Clicked.spriteName = hero.heroSkill3.skillInfo.skillSprite + "_disable";

        sk1Level.text = hero.heroSkill1.skillInfo.skillLevel.ToString();
        sk2Level.text = hero.heroSkill2.skillInfo.skillLevel.ToString();
        sk3Level.text = hero.heroSkill3.skillInfo.skillLevel.ToString();

        sk1Desc.text = hero.heroSkill1.skillInfo.skillDesc;
        sk2Desc.text = hero.heroSkill2.skillInfo.skillDesc;
        sk3Desc.text = hero.heroSkill3.skillInfo.skillDesc;
        string sk1 = string.Empty;
        string sk2 = string.Empty;
        string sk3 = string.Empty;
        // The code string "1" to "6" picks the info line's wording, and any other code leaves it
        // empty. Code 5 shows the duration as count times interval, e.g. 4 ticks of 2 give 8. Code
        // 6 shows three times damageValue. The same table is used for skills 2 and 3.
        switch(hero.heroSkill1.skillInfo.skillInfo)
        {
            case "1":
                sk1 = "공격력 :" + hero.heroSkill1.attackInfo.damageValue;
                break;
            case "2":
                sk1 = "몬스터 이동속도 : " + hero.heroSkill1.attackInfo.moveDelaySpeed + "감소 \n지속시간 : " + hero.heroSkill1.attackInfo.moveDelayTime + "초";
                break;

            case "3":
                sk1 = "폭발력 : " + hero.heroSkill1.attackInfo.damageValue + "\n다수 몬스터에게 동일한 피해";
                break;

            case "4":
                sk1 = "공격력 : " + hero.heroSkill1.attackInfo.damageValue + "\n공격 영역 내 모든 몬스터에게 동일한 피해";
                break;

            case "5":
                sk1 = "추가데미지 : " + hero.heroSkill1.attackInfo.continueDamageValue + "\n피해지속시간 : " + hero.heroSkill1.attackInfo.continueDamageCount * hero.heroSkill1.attackInfo.continueDamageTime + "초";
                break;

            case "6":
                sk1 = "공격력 :" + hero.heroSkill1.attackInfo.damageValue * 3;
                break;
            default :
            break;
        }

        switch(hero.heroSkill2.skillInfo.skillInfo)
        {
            case "1":
            sk2 = "공격력 :" + hero.heroSkill2.attackInfo.damageValue;
            break;
            case "2":
            sk2 = "몬스터 이동속도 : " + hero.heroSkill2.attackInfo.moveDelaySpeed + "감소 \n지속시간 : " + hero.heroSkill2.attackInfo.moveDelayTime + "초";
                break;

            case "3":
                sk2 = "폭발력 : " + hero.heroSkill2.attackInfo.damageValue + "\n다수 몬스터에게 동일한 피해";
                break;

            case "4":
                sk2 = "공격력 : " + hero.heroSkill2.attackInfo.damageValue + "\n공격 영역 내 모든 몬스터에게 동일한 피해";
                break;

            case "5":
                sk2 = "추가데미지 : " + hero.heroSkill2.attackInfo.continueDamageValue + "\n피해지속시간 : " + hero.heroSkill2.attackInfo.continueDamageCount * hero.heroSkill2.attackInfo.continueDamageTime + "초";
                break;

            case "6":
                sk2 = "공격력 :" + hero.heroSkill2.attackInfo.damageValue * 3;
                break;
            default :
            break;
        }

        switch(hero.heroSkill3.skillInfo.skillInfo)
        {
            case "1":
            sk3 = "공격력 :" + hero.heroSkill3.attackInfo.damageValue;
            break;
            case "2":
            sk3 = "몬스터 이동속도 : " + hero.heroSkill3.attackInfo.moveDelaySpeed + "감소 \n지속시간 : " + hero.heroSkill3.attackInfo.moveDelayTime + "초";
                break;

            case "3":
                sk3 = "폭발력 : " + hero.heroSkill3.attackInfo.damageValue + "\n다수 몬스터에게 동일한 피해";
                break;

            case "4":
                sk3 = "공격력 : " + hero.heroSkill3.attackInfo.damageValue + "\n공격 영역 내 모든 몬스터에게 동일한 피해";
                break;

            case "5":
                sk3 = "추가데미지 : " + hero.heroSkill3.attackInfo.continueDamageValue + "\n피해지속시간 : " + hero.heroSkill3.attackInfo.continueDamageCount * hero.heroSkill3.attackInfo.continueDamageTime + "초";
                break;

            case "6":
                sk3 = "공격력 :" + hero.heroSkill3.attackInfo.damageValue * 3;
                break;
            default :
            break;
        }

        sk1Info.text = sk1;
        sk2Info.text = sk2;
        sk3Info.text = sk3;

        sk1Name.text = hero.heroSkill1.skillInfo.skillName;
        sk2Name.text = hero.heroSkill2.skillInfo.skillName;
        sk3Name.text = hero.heroSkill3.skillInfo.skillName;

        // The upgrade price grows linearly with level: skillPrice + skillLevelPrice × (level − 1).
        // With price 100, step 50 and level 3 that is 100 + 50 × 2 = 200; at level 1 it is just
        // skillPrice.
        sk1UpgradePrice.text = (hero.heroSkill1.skillInfo.skillPrice + hero.heroSkill1.skillInfo.skillLevelPrice * (hero.heroSkill1.skillInfo.skillLevel-1)).ToString("N0");
        sk2UpgradePrice.text = (hero.heroSkill2.skillInfo.skillPrice + hero.heroSkill2.skillInfo.skillLevelPrice * (hero.heroSkill2.skillInfo.skillLevel-1)).ToString("N0");
        sk3UpgradePrice.text = (hero.heroSkill3.skillInfo.skillPrice + hero.heroSkill3.skillInfo.skillLevelPrice * (hero.heroSkill3.skillInfo.skillLevel-1)).ToString("N0");

        heroPrice.text = hero.heroPrice;

        // The state is "areadyBuy" when owned. Otherwise it is "lockOpen" when stars reach
        // heroLockStar and "lockClose" when they don't; e.g. 30 stars against 25 needed gives
        // lockOpen. int.Parse throws if heroLockStar is not numeric.
        string heroState = "lockClose";

        int iHaveStar = userInfo.getStarCount();
        int iNeedStar = int.Parse(hero.heroLockStar);

        if(hero.heroBuy == true)
        {
            heroState = "areadyBuy";
        }
        else
        {
            if(iHaveStar >= iNeedStar)
            {
                heroState = "lockOpen";
            }
            else
            {
                heroState = "lockClose";
            }
        }

        switch(heroState)
        {
            // Both lock states show only the buy button. Whether stars suffice is checked again in
            // BuyHero.
            case "lockClose":
                buttonSelect.SetActive(false);
                buttonBuy.SetActive(true);
                buttonUpgrade1.SetActive(false);
                buttonUpgrade2.SetActive(false);
                buttonUpgrade3.SetActive(false);
            break;

            case "lockOpen":
                buttonSelect.SetActive(false);
                buttonBuy.SetActive(true);
                buttonUpgrade1.SetActive(false);
                buttonUpgrade2.SetActive(false);
                buttonUpgrade3.SetActive(false);
            break;

            case "areadyBuy":
                buttonSelect.SetActive(true);
                buttonBuy.SetActive(false);
                buttonUpgrade1.SetActive(true);
                buttonUpgrade2.SetActive(true);
                buttonUpgrade3.SetActive(true);
            break;


        }

        // Level 10 is the cap: at or above it the upgrade button stays hidden even for an owned
        // hero. These checks must follow the switch, which turns the buttons on.
        if(hero.heroSkill1.skillInfo.skillLevel >= 10)
        {
            buttonUpgrade1.SetActive(false);
        }
            
        if(hero.heroSkill2.skillInfo.skillLevel >= 10)
        {
            buttonUpgrade2.SetActive(false);
        
        }
        if(hero.heroSkill3.skillInfo.skillLevel >= 10)
        {
            buttonUpgrade3.SetActive(false);
        }
        // Selected is cleared first so a previous hero's marker never carries over. For the
        // equipped hero, the marker replaces the select button.
        Selected.SetActive(false);
        if(hero.heroSelect == true)
        {
                buttonSelect.SetActive(false);
            Selected.SetActive(true);
        }

        selectedHero = heroName;
    }




    /// <summary>
    /// Only logs and raises blackScreen; offBlackScreen lowers it again.
    /// </summary>
    public void select()
    {
        Debug.Log("select : " + selectedHero);
        onBlackScreen();
    }
    public void UpgradeSkill1()
    {
        Debug.Log("upgrade Skill 1 " + selectedHero);
        onBlackScreen();
    }
    public void UpgradeSkill2()
    {
        Debug.Log("upgrade Skill 2 " + selectedHero);
        onBlackScreen();
    }

    public void UpgradeSkill3()
    {
        Debug.Log("upgrade Skill 3 " + selectedHero);
        onBlackScreen();
    }

    /// <summary>
    /// Rechecks stars against heroLockStar for the hero named in selectedHero. With enough it
    /// raises blackScreen; otherwise CErrorPage.PopUp shows the message with this manager passed
    /// along.
    /// </summary>
    public void BuyHero()
    {
        CHeroInfo ch = userInfo.getHeroInfo(selectedHero);
        if(int.Parse(ch.heroLockStar) <= userInfo.getStarCount())
        {
            Debug.Log("select : " + selectedHero);
            onBlackScreen();
            Debug.Log("buy Hero");
        }
        else
        {
            CErrorPage.PopUp("아직 " + ch.heroGameName + "은(는) 구입할 수 없습니다. 구입을 위해서는 별을 " + ch.heroLockStar + "개 이상 수집하세요." , "Default", this);

        }
    }

    public void alert(string str)
    {
        Debug.Log("alert = " + str);
    }

    public void onBlackScreen()
    {
        blackScreen.SetActive(true);
    }

    public void offBlackScreen()
    {
        blackScreen.SetActive(false);
    }

    /// <summary>
    /// Opens a CErrorPage popup by key, passing this manager as BuyHero does.
    /// </summary>
    public void openGoldBean()
    {
        CErrorPage.PopUp("popup_getseed2", "Stage", this);
    }

    /// <summary>
    /// Only a true value acts: the "GoldBean Shop" child of "UI Root" plays its TweenScale and is
    /// activated.
    /// </summary>
    public void errorBtn(bool value)
    {
        if(value)
            {
            UnityEngine.GameObject.Find("UI Root").transform.FindChild("GoldBean Shop").GetComponent<TweenScale>().Play();
            UnityEngine.GameObject.Find("UI Root").transform.FindChild("GoldBean Shop").transform.gameObject.SetActive(true);
        }
    }
}
