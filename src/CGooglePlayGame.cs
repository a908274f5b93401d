/*
 * Turns the player's saved progress into achievement posts and forwards scores to a leaderboard.
 * Each achievement method finds the UserInfo component on the scene object named "GameInfo" and
 * tests its counts, flags or strings against fixed thresholds. It hands every achievement ID whose
 * condition holds to CGameManager.Instance.postAchievement, and Leaderboard1 hands its score to
 * PostScore. Nothing is remembered between calls, so each call posts again every achievement whose
 * condition still holds. Callers reach the methods through the static Instance property. Every
 * method except Leaderboard1 needs an active "GameInfo" object carrying UserInfo in the loaded
 * scene.
 */
using UnityEngine;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using UnityEngine.SocialPlatforms;

public class CGooglePlayGame : MonoBehaviour
{
	public CGooglePlayGame()
		{}
    /// <summary>
    /// Single shared object returned by Instance. It is created with new when the class is
    /// initialized rather than found in the scene, and the achievement methods read no fields of
    /// it.
    /// </summary>
    private static CGooglePlayGame sInstance = new CGooglePlayGame();

	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
    {
	
	}

    public static CGooglePlayGame Instance
    {
        get
        {
            return sInstance;
        }
    }

    public void Achievement1()
    {
        // GameObject.Find returns null when no active object has this name, and GetComponent on
        // null then throws, so an active "GameInfo" must exist before this is called.
        UserInfo userInfo = GameObject.Find("GameInfo").GetComponent<UserInfo>();
        // The key is "GAMEINTROTUTORIAL" followed by the user ID, so each user ID keeps its own
        // value; an unset key reads as "false".
        string tutorialPrefs = PlayerPrefs.GetString("GAMEINTROTUTORIAL" + userInfo.getUserId(), "false");

        Debug.Log("tutorialPrefs = " + tutorialPrefs);
        Debug.Log("userInfo.prologueCheck = " + userInfo.prologueCheck.ToString());

        // Only a stored value other than "START" together with a true prologueCheck avoids the
        // post. For example, an unset key (read as "false") with prologueCheck true only logs,
        // while "START" posts whatever prologueCheck is. The single & evaluates both sides, which
        // gives the same result as && here.
        if (tutorialPrefs != "START" & userInfo.prologueCheck)
        {
            Debug.Log("TRUE, TRUE, Tutorial");
        }
        else
        {
            Debug.Log("FALSE, FALSE, menuScene");
            Debug.Log("Achievement1Achievement1Achievement1Achievement1Achievement1Achievement1Achievement1Achievement1Achievement1Achievement1");
            CGameManager.Instance.postAchievement("YOUR_ACHIEVEMENT_ID_MENU");
        }
    }

    /// <summary>
    /// Posts every tree-count achievement the current count has reached, 39 thresholds in all.
    /// Thresholds rise by 1 up to 4, by 2 up to 12, by 3 up to 27, by 4 up to 43, and so on, ending
    /// with 193 and 203 in steps of 10. A count of 10 posts the 1, 2, 3, 4, 6, 8 and 10 IDs and
    /// stops matching at 12.
    /// </summary>
    public void Achievement()
    {
        UserInfo userInfo = GameObject.Find("GameInfo").GetComponent<UserInfo>();

        Debug.Log("AchievementAchievementAchievementAchievementAchievement");
        Debug.Log("userInfo.getTreeCountStr() = " + userInfo.getTreeCountStr());

        // Each test is a separate if, not an else-if, so every reached threshold is posted and not
        // only the highest. The string is parsed again at each test; a value int.Parse cannot read
        // throws here at the first test, so nothing is posted.
        if (int.Parse(userInfo.getTreeCountStr()) >= 1)
            CGameManager.Instance.postAchievement("YOUR_ACHIEVEMENT_ID_TREES_1");
        if (int.Parse(userInfo.getTreeCountStr()) >= 2)
            CGameManager.Instance.postAchievement("YOUR_ACHIEVEMENT_ID_TREES_2");
        if (int.Parse(userInfo.getTreeCountStr()) >= 3)
            CGameManager.Instance.postAchievement("YOUR_ACHIEVEMENT_ID_TREES_3");
        if (int.Parse(userInfo.getTreeCountStr()) >= 4)
            CGameManager.Instance.postAchievement("YOUR_ACHIEVEMENT_ID_TREES_4");
        if (int.Parse(userInfo.getTreeCountStr()) >= 6)
            CGameManager.Instance.postAchievement("YOUR_ACHIEVEMENT_ID_TREES_6");
        if (int.Parse(userInfo.getTreeCountStr()) >= 8)
            CGameManager.Instance.postAchievement("YOUR_ACHIEVEMENT_ID_TREES_8");
        if (int.Parse(userInfo.getTreeCountStr()) >= 10)
            CGameManager.Instance.postAchievement("YOUR_ACHIEVEMENT_ID_TREES_10");
        if (int.Parse(userInfo.getTreeCountStr()) >= 12)
            CGameManager.Instance.postAchievement("YOUR_ACHIEVEMENT_ID_TREES_12");
        if (int.Parse(userInfo.getTreeCountStr()) >= 15)
            CGameManager.Instance.postAchievement("YOUR_ACHIEVEMENT_ID_TREES_15");
        if (int.Parse(userInfo.getTreeCountStr()) >= 18)
            CGameManager.Instance.postAchievement("YOUR_ACHIEVEMENT_ID_TREES_18");
        if (int.Parse(userInfo.getTreeCountStr()) >= 21)
            CGameManager.Instance.postAchievement("YOUR_ACHIEVEMENT_ID_TREES_21");
        if (int.Parse(userInfo.getTreeCountStr()) >= 24)
            CGameManager.Instance.postAchievement("YOUR_ACHIEVEMENT_ID_TREES_24");
        if (int.Parse(userInfo.getTreeCountStr()) >= 27)
            CGameManager.Instance.postAchievement("YOUR_ACHIEVEMENT_ID_TREES_27");
        if (int.Parse(userInfo.getTreeCountStr()) >= 31)
            CGameManager.Instance.postAchievement("YOUR_ACHIEVEMENT_ID_TREES_31");
        if (int.Parse(userInfo.getTreeCountStr()) >= 35)
            CGameManager.Instance.postAchievement("YOUR_ACHIEVEMENT_ID_TREES_35");
        if (int.Parse(userInfo.getTreeCountStr()) >= 39)
            CGameManager.Instance.postAchievement("YOUR_ACHIEVEMENT_ID_TREES_39");
        if (int.Parse(userInfo.getTreeCountStr()) >= 43)
            CGameManager.Instance.postAchievement("YOUR_ACHIEVEMENT_ID_TREES_43");
        if (int.Parse(userInfo.getTreeCountStr()) >= 48)
            CGameManager.Instance.postAchievement("YOUR_ACHIEVEMENT_ID_TREES_48");
        if (int.Parse(userInfo.getTreeCountStr()) >= 53)
            CGameManager.Instance.postAchievement("YOUR_ACHIEVEMENT_ID_TREES_53");
        if (int.Parse(userInfo.getTreeCountStr()) >= 58)
            CGameManager.Instance.postAchievement("YOUR_ACHIEVEMENT_ID_TREES_58");
        if (int.Parse(userInfo.getTreeCountStr()) >= 63)
            CGameManager.Instance.postAchievement("YOUR_ACHIEVEMENT_ID_TREES_63");
        if (int.Parse(userInfo.getTreeCountStr()) >= 69)
            CGameManager.Instance.postAchievement("YOUR_ACHIEVEMENT_ID_TREES_69");
        if (int.Parse(userInfo.getTreeCountStr()) >= 75)
            CGameManager.Instance.postAchievement("YOUR_ACHIEVEMENT_ID_TREES_75");
        if (int.Parse(userInfo.getTreeCountStr()) >= 81)
            CGameManager.Instance.postAchievement("YOUR_ACHIEVEMENT_ID_TREES_81");
        if (int.Parse(userInfo.getTreeCountStr()) >= 87)
            CGameManager.Instance.postAchievement("YOUR_ACHIEVEMENT_ID_TREES_87");
        if (int.Parse(userInfo.getTreeCountStr()) >= 94)
            CGameManager.Instance.postAchievement("YOUR_ACHIEVEMENT_ID_TREES_94");
        if (int.Parse(userInfo.getTreeCountStr()) >= 101)
            CGameManager.Instance.postAchievement("YOUR_ACHIEVEMENT_ID_TREES_101");
        if (int.Parse(userInfo.getTreeCountStr()) >= 108)
            CGameManager.Instance.postAchievement("YOUR_ACHIEVEMENT_ID_TREES_108");
        if (int.Parse(userInfo.getTreeCountStr()) >= 115)
            CGameManager.Instance.postAchievement("YOUR_ACHIEVEMENT_ID_TREES_115");
        if (int.Parse(userInfo.getTreeCountStr()) >= 123)
            CGameManager.Instance.postAchievement("YOUR_ACHIEVEMENT_ID_TREES_123");
        if (int.Parse(userInfo.getTreeCountStr()) >= 131)
            CGameManager.Instance.postAchievement("YOUR_ACHIEVEMENT_ID_TREES_131");
        if (int.Parse(userInfo.getTreeCountStr()) >= 139)
            CGameManager.Instance.postAchievement("YOUR_ACHIEVEMENT_ID_TREES_139");
        if (int.Parse(userInfo.getTreeCountStr()) >= 147)
            CGameManager.Instance.postAchievement("YOUR_ACHIEVEMENT_ID_TREES_147");
        if (int.Parse(userInfo.getTreeCountStr()) >= 156)
            CGameManager.Instance.postAchievement("YOUR_ACHIEVEMENT_ID_TREES_156");
        if (int.Parse(userInfo.getTreeCountStr()) >= 165)
            CGameManager.Instance.postAchievement("YOUR_ACHIEVEMENT_ID_TREES_165");
        if (int.Parse(userInfo.getTreeCountStr()) >= 174)
            CGameManager.Instance.postAchievement("YOUR_ACHIEVEMENT_ID_TREES_174");
        if (int.Parse(userInfo.getTreeCountStr()) >= 183)
            CGameManager.Instance.postAchievement("YOUR_ACHIEVEMENT_ID_TREES_183");
        if (int.Parse(userInfo.getTreeCountStr()) >= 193)
            CGameManager.Instance.postAchievement("YOUR_ACHIEVEMENT_ID_TREES_193");
        if (int.Parse(userInfo.getTreeCountStr()) >= 203)
            CGameManager.Instance.postAchievement("YOUR_ACHIEVEMENT_ID_TREES_203");
    }

    /// <summary>
    /// Posts a stage achievement for each stage "1" to "13" whose tree count from getStageTreeCount
    /// is above zero; stage keys are passed as strings. The checks are grouped 4, 5, 6, 10, 13 / 1,
    /// 2, 3 / 7, 8, 9 / 11, 12, the same groups AchievementNationKing sums. Each test is
    /// independent, so their order does not change which IDs are posted.
    /// </summary>
    public void AchievementStageClear()
    {
        UserInfo userInfo = GameObject.Find("GameInfo").GetComponent<UserInfo>();

        string stage4 = "YOUR_ACHIEVEMENT_ID_STAGE_4";
        string stage5 = "YOUR_ACHIEVEMENT_ID_STAGE_5";
        string stage6 = "YOUR_ACHIEVEMENT_ID_STAGE_6";
        string stage10 = "YOUR_ACHIEVEMENT_ID_STAGE_10";
        string stage13 = "YOUR_ACHIEVEMENT_ID_STAGE_13";
        
        string stage1 = "YOUR_ACHIEVEMENT_ID_STAGE_1";
        string stage2 = "YOUR_ACHIEVEMENT_ID_STAGE_2";
        string stage3 = "YOUR_ACHIEVEMENT_ID_STAGE_3";
        
        string stage7 = "YOUR_ACHIEVEMENT_ID_STAGE_7";
        string stage8 = "YOUR_ACHIEVEMENT_ID_STAGE_8";
        string stage9 = "YOUR_ACHIEVEMENT_ID_STAGE_9";
        
        string stage11 = "YOUR_ACHIEVEMENT_ID_STAGE_11";
        string stage12 = "YOUR_ACHIEVEMENT_ID_STAGE_12";

        if (userInfo.getStageTreeCount("4") > 0)
        {
            CGameManager.Instance.postAchievement(stage4);
        }
        if (userInfo.getStageTreeCount("5") > 0)
        {
            CGameManager.Instance.postAchievement(stage5);
        }
        if (userInfo.getStageTreeCount("6") > 0)
        {
            CGameManager.Instance.postAchievement(stage6);
        }
        if (userInfo.getStageTreeCount("10") > 0)
        {
            CGameManager.Instance.postAchievement(stage10);
        }
        if (userInfo.getStageTreeCount("13") > 0)
        {
            CGameManager.Instance.postAchievement(stage13);
        }
        
        if (userInfo.getStageTreeCount("1") > 0)
        {
            CGameManager.Instance.postAchievement(stage1);
        }
        if (userInfo.getStageTreeCount("2") > 0)
        {
            CGameManager.Instance.postAchievement(stage2);
        }
        if (userInfo.getStageTreeCount("3") > 0)
        {
            CGameManager.Instance.postAchievement(stage3);
        }
        
        if (userInfo.getStageTreeCount("7") > 0)
        {
            CGameManager.Instance.postAchievement(stage7);
        }
        if (userInfo.getStageTreeCount("8") > 0)
        {
            CGameManager.Instance.postAchievement(stage8);
        }
        if (userInfo.getStageTreeCount("9") > 0)
        {
            CGameManager.Instance.postAchievement(stage9);
        }
        
        if (userInfo.getStageTreeCount("11") > 0)
        {
            CGameManager.Instance.postAchievement(stage11);
        }
        if (userInfo.getStageTreeCount("12") > 0)
        {
            CGameManager.Instance.postAchievement(stage12);
        }
    }

    /// <summary>
    /// Uses the same stage list and grouping as AchievementStageClear, but a stage's master
    /// achievement needs at least 10 trees in that stage. A stage with 9 trees earns only its clear
    /// achievement from the other method.
    /// </summary>
    public void AchievementTreeKing()
    {
        UserInfo userInfo = GameObject.Find("GameInfo").GetComponent<UserInfo>();

        string treeMaster4 = "YOUR_ACHIEVEMENT_ID_TREE_MASTER_4";
        string treeMaster5 = "YOUR_ACHIEVEMENT_ID_TREE_MASTER_5";
        string treeMaster6 = "YOUR_ACHIEVEMENT_ID_TREE_MASTER_6";
        string treeMaster10 = "YOUR_ACHIEVEMENT_ID_TREE_MASTER_10";
        string treeMaster13 = "YOUR_ACHIEVEMENT_ID_TREE_MASTER_13";

        string treeMaster1 = "YOUR_ACHIEVEMENT_ID_TREE_MASTER_1";
        string treeMaster2 = "YOUR_ACHIEVEMENT_ID_TREE_MASTER_2";
        string treeMaster3 = "YOUR_ACHIEVEMENT_ID_TREE_MASTER_3";

        string treeMaster7 = "YOUR_ACHIEVEMENT_ID_TREE_MASTER_7";
        string treeMaster8 = "YOUR_ACHIEVEMENT_ID_TREE_MASTER_8";
        string treeMaster9 = "YOUR_ACHIEVEMENT_ID_TREE_MASTER_9";

        string treeMaster11 = "YOUR_ACHIEVEMENT_ID_TREE_MASTER_11";
        string treeMaster12 = "YOUR_ACHIEVEMENT_ID_TREE_MASTER_12";
        
        if (userInfo.getStageTreeCount("4") >= 10)
        {
            CGameManager.Instance.postAchievement(treeMaster4);
        }
        if (userInfo.getStageTreeCount("5") >= 10)
        {
            CGameManager.Instance.postAchievement(treeMaster5);
        }
        if (userInfo.getStageTreeCount("6") >= 10)
        {
            CGameManager.Instance.postAchievement(treeMaster6);
        }
        if (userInfo.getStageTreeCount("10") >= 10)
        {
            CGameManager.Instance.postAchievement(treeMaster10);
        }
        if (userInfo.getStageTreeCount("13") >= 10)
        {
            CGameManager.Instance.postAchievement(treeMaster13);
        }

        if (userInfo.getStageTreeCount("1") >= 10)
        {
            CGameManager.Instance.postAchievement(treeMaster1);
        }
        if (userInfo.getStageTreeCount("2") >= 10)
        {
            CGameManager.Instance.postAchievement(treeMaster2);
        }
        if (userInfo.getStageTreeCount("3") >= 10)
        {
            CGameManager.Instance.postAchievement(treeMaster3);
        }

        if (userInfo.getStageTreeCount("7") >= 10)
        {
            CGameManager.Instance.postAchievement(treeMaster7);
        }
        if (userInfo.getStageTreeCount("8") >= 10)
        {
            CGameManager.Instance.postAchievement(treeMaster8);
        }
        if (userInfo.getStageTreeCount("9") >= 10)
        {
            CGameManager.Instance.postAchievement(treeMaster9);
        }

        if (userInfo.getStageTreeCount("11") >= 10)
        {
            CGameManager.Instance.postAchievement(treeMaster11);
        }
        if (userInfo.getStageTreeCount("12") >= 10)
        {
            CGameManager.Instance.postAchievement(treeMaster12);
        }
    }

    /// <summary>
    /// Sums the per-stage counts within each group and posts that group's achievement when the sum
    /// is 10 or more. A group can qualify without any single stage doing so. For example, 4 trees
    /// in stage 7, 3 in stage 8 and 3 in stage 9 total 10 and post the NATION_2 ID.
    /// </summary>
    public void AchievementNationKing()
    {
        UserInfo userInfo = GameObject.Find("GameInfo").GetComponent<UserInfo>();

        string treeMasterJaeah = "YOUR_ACHIEVEMENT_ID_NATION_1";
        string treeMasterJyorim = "YOUR_ACHIEVEMENT_ID_NATION_2";
        string treeMasterSophie = "YOUR_ACHIEVEMENT_ID_NATION_3";
        string treeMasterSora = "YOUR_ACHIEVEMENT_ID_NATION_4";
       
        if (userInfo.getStageTreeCount("4") + userInfo.getStageTreeCount("5") + userInfo.getStageTreeCount("6") + userInfo.getStageTreeCount("10") + userInfo.getStageTreeCount("13") >= 10)
        {
            CGameManager.Instance.postAchievement(treeMasterJaeah);
        }
        if (userInfo.getStageTreeCount("7") + userInfo.getStageTreeCount("8") + userInfo.getStageTreeCount("9") >= 10)
        {
            CGameManager.Instance.postAchievement(treeMasterJyorim);
        }
        if (userInfo.getStageTreeCount("1") + userInfo.getStageTreeCount("2") + userInfo.getStageTreeCount("3") >= 10)
        {
            CGameManager.Instance.postAchievement(treeMasterSophie);
        }
        if (userInfo.getStageTreeCount("11") + userInfo.getStageTreeCount("12") >= 10)
        {
           CGameManager.Instance.postAchievement(treeMasterSora);
        }
    }

    /// <summary>
    /// Posts a purchase achievement for each of heroes "2" through "6" whose heroBuy flag is set;
    /// hero "1" is not checked. Every hero is logged as bought or not bought, so each call writes
    /// five outcome lines.
    /// </summary>
    public void AchievementBuyHero()
    {
        string buy2Hero = "YOUR_ACHIEVEMENT_ID_BUY_HERO_2";
        string buy3Hero = "YOUR_ACHIEVEMENT_ID_BUY_HERO_3";
        string buy4Hero = "YOUR_ACHIEVEMENT_ID_BUY_HERO_4";
        string buy5Hero = "YOUR_ACHIEVEMENT_ID_BUY_HERO_5";
        string buy6Hero = "YOUR_ACHIEVEMENT_ID_BUY_HERO_6";

        UserInfo userInfo = GameObject.Find("GameInfo").GetComponent<UserInfo>();

        CHeroInfo hero2 = userInfo.getHeroInfo("2");
        if (hero2.heroBuy)
        {
            Debug.Log("2 hero buy");
            CGameManager.Instance.postAchievement(buy2Hero);
        }
        else { Debug.Log("2 not hero buy"); }


        CHeroInfo hero3 = userInfo.getHeroInfo("3");
        if (hero3.heroBuy)
        {
            Debug.Log("3 hero buy");
            CGameManager.Instance.postAchievement(buy3Hero);
        }
        else { Debug.Log("3 not hero buy"); }

        CHeroInfo hero4 = userInfo.getHeroInfo("4");
        if (hero4.heroBuy)
        {
            Debug.Log("4 hero buy");
            CGameManager.Instance.postAchievement(buy4Hero);
        }
        else { Debug.Log("4 not hero buy"); }


        CHeroInfo hero5 = userInfo.getHeroInfo("5");
        if (hero5.heroBuy)
        {
            Debug.Log("5 hero buy");
            CGameManager.Instance.postAchievement(buy5Hero);
        }
        else { Debug.Log("5 not hero buy"); }

        CHeroInfo hero6 = userInfo.getHeroInfo("6");
        if (hero6.heroBuy)
        {
            Debug.Log("6 hero buy");
            CGameManager.Instance.postAchievement(buy6Hero);
        }
        else { Debug.Log("6 not hero buy"); }
    }

    /// <summary>
    /// For each hero "1" to "6", posts that hero's skill achievement only when all three skill
    /// levels equal exactly 10; any other level on any one skill blocks it. The non-short-circuit
    /// &amp; reads all three levels even after one fails.
    /// </summary>
    public void AchievementHeroSkillMaster()
    {
        string heroSkillMasterJaeah = "YOUR_ACHIEVEMENT_ID_HERO_SKILL_1";
        string heroSkillMasterJyorim = "YOUR_ACHIEVEMENT_ID_HERO_SKILL_2";
        string heroSkillMasterSophie = "YOUR_ACHIEVEMENT_ID_HERO_SKILL_3";
        string heroSkillMasterSora = "YOUR_ACHIEVEMENT_ID_HERO_SKILL_4";
        string heroSkillMasterHiForest = "YOUR_ACHIEVEMENT_ID_HERO_SKILL_5";
        string heroSkillMasterPine = "YOUR_ACHIEVEMENT_ID_HERO_SKILL_6";

        UserInfo userInfo = GameObject.Find("GameInfo").GetComponent<UserInfo>();
        CHeroInfo hero1 = userInfo.getHeroInfo("1");
        if (hero1.heroSkill1.skillInfo.skillLevel == 10 & hero1.heroSkill2.skillInfo.skillLevel == 10 & hero1.heroSkill3.skillInfo.skillLevel == 10)
        {
            CGameManager.Instance.postAchievement(heroSkillMasterJaeah);
        }

        CHeroInfo hero2 = userInfo.getHeroInfo("2");
        if (hero2.heroSkill1.skillInfo.skillLevel == 10 & hero2.heroSkill2.skillInfo.skillLevel == 10 & hero2.heroSkill3.skillInfo.skillLevel == 10)
        {
            CGameManager.Instance.postAchievement(heroSkillMasterJyorim);
        }

        CHeroInfo hero3 = userInfo.getHeroInfo("3");
        if (hero3.heroSkill1.skillInfo.skillLevel == 10 & hero3.heroSkill2.skillInfo.skillLevel == 10 & hero3.heroSkill3.skillInfo.skillLevel == 10)
        {
            CGameManager.Instance.postAchievement(heroSkillMasterSophie);
        }

        CHeroInfo hero4 = userInfo.getHeroInfo("4");
        if (hero4.heroSkill1.skillInfo.skillLevel == 10 & hero4.heroSkill2.skillInfo.skillLevel == 10 & hero4.heroSkill3.skillInfo.skillLevel == 10)
        {
            CGameManager.Instance.postAchievement(heroSkillMasterSora);
        }

        CHeroInfo hero5 = userInfo.getHeroInfo("5");
        if (hero5.heroSkill1.skillInfo.skillLevel == 10 & hero5.heroSkill2.skillInfo.skillLevel == 10 & hero5.heroSkill3.skillInfo.skillLevel == 10)
        {
            CGameManager.Instance.postAchievement(heroSkillMasterHiForest);
        }

        CHeroInfo hero6 = userInfo.getHeroInfo("6");
        if (hero6.heroSkill1.skillInfo.skillLevel == 10 & hero6.heroSkill2.skillInfo.skillLevel == 10 & hero6.heroSkill3.skillInfo.skillLevel == 10)
        {
            CGameManager.Instance.postAchievement(heroSkillMasterPine);
        }
    }

    /// <summary>
    /// Posts the single skill-master ID if any skill of any hero "1" to "6" is at level 10. The
    /// break stops the loop at the first match, so the ID is posted at most once per call. With no
    /// match the loop ends after hero 6 and nothing is posted.
    /// </summary>
    public void AchievementSkillMaster()
    {
        string skillMaster = "YOUR_ACHIEVEMENT_ID_SKILL_MASTER";
        UserInfo userInfo = GameObject.Find("GameInfo").GetComponent<UserInfo>();        

        for (int i = 1; i <= 6; i++)
        {
            CHeroInfo hero = userInfo.getHeroInfo(i.ToString());
            if (hero.heroSkill1.skillInfo.skillLevel == 10 | hero.heroSkill2.skillInfo.skillLevel == 10 | hero.heroSkill3.skillInfo.skillLevel == 10)
            {
                CGameManager.Instance.postAchievement(skillMaster);
                break;
            }
        }
    }
    /// <summary>
    /// Makes two independent checks, and the second runs whatever the first decided. A school code
    /// that differs from string.Empty posts the first-school ID; a null code passes this test too,
    /// since null != "" is true. An infiniteScore of 50000 or more posts the school-master ID.
    /// </summary>
    public void AchievementSchool()
    {
        string firstSchool = "YOUR_ACHIEVEMENT_ID_FIRST_SCHOOL";
        string schoolMaster = "YOUR_ACHIEVEMENT_ID_SCHOOL_MASTER";
        UserInfo userInfo = GameObject.Find("GameInfo").GetComponent<UserInfo>();
                       

        if (userInfo.schoolCode != string.Empty)
        {
            CGameManager.Instance.postAchievement(firstSchool);
        }

        // int.Parse throws on a non-numeric or out-of-range string, but by then the first-school
        // post above has already been made.
        if (int.Parse(userInfo.infiniteScore) >= 50000)
        {
            CGameManager.Instance.postAchievement(schoolMaster);
        }
    }
    /// <summary>
    /// Posts every seed milestone the parsed seedCount has reached, from 10000 up to 1000000. For
    /// example, 80000 seeds posts the 10000, 50000 and 77777 IDs, while 9999 posts none.
    /// </summary>
    public void AchievementGoldSeed()
    {
        string seed10000 = "YOUR_ACHIEVEMENT_ID_SEED_10000";
        string seed50000 = "YOUR_ACHIEVEMENT_ID_SEED_50000";
        string seed77777 = "YOUR_ACHIEVEMENT_ID_SEED_77777";
        string seed100000 = "YOUR_ACHIEVEMENT_ID_SEED_100000";
        string seed500000 = "YOUR_ACHIEVEMENT_ID_SEED_500000";
        string seed1000000 = "YOUR_ACHIEVEMENT_ID_SEED_1000000";

        UserInfo userInfo = GameObject.Find("GameInfo").GetComponent<UserInfo>();

        // seedCount is a string that is parsed again at each test. A value int.Parse cannot read
        // throws at this first test, so the method ends before any post.
        if (int.Parse(userInfo.seedCount) >= 10000)
        {
            CGameManager.Instance.postAchievement(seed10000);
        }

        if (int.Parse(userInfo.seedCount) >= 50000)
        {
            CGameManager.Instance.postAchievement(seed50000);
        }

        if (int.Parse(userInfo.seedCount) >= 77777)
        {
            CGameManager.Instance.postAchievement(seed77777);
        }

        if (int.Parse(userInfo.seedCount) >= 100000)
        {
            CGameManager.Instance.postAchievement(seed100000);
        }

        if (int.Parse(userInfo.seedCount) >= 500000)
        {
            CGameManager.Instance.postAchievement(seed500000);
        }

        if (int.Parse(userInfo.seedCount) >= 1000000)
        {
            CGameManager.Instance.postAchievement(seed1000000);
        }
    }

    /// <summary>
    /// Passes the score straight to CGameManager.Instance.PostScore with no threshold or change
    /// applied here.
    /// </summary>
    public void Leaderboard1(int point)
    {
        CGameManager.Instance.PostScore(point);
    }
    
}
