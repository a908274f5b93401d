/*
 * Builds a school ranking screen for infinite mode. Start shows the player's score and user rank,
 * creates 200 empty ranking rows under RankingGrid with zero-padded index names, and posts the
 * stored user id to the schoollist endpoint. WaitForSchoolListRequest reads the JSON reply and
 * fills in the contest countdown, the player's school row, the player's share of that school's
 * score and the other schools' rows. It finds those rows again by the same names. A congratulation
 * popup appears at most once per calendar day, when the school rank beats
 * userInfo.schoolPastRanking.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using CMiniJSON;
using System;

public class CInfiniteModeGuideMgr : MonoBehaviour
{
    public UILabel mySchoolRankingLabel;
    public UILabel mySchoolNameLabel;
    public UILabel mySchoolPointLabel;
    public UILabel myPointLabel, myPointRanking, myPointRatio;
    public GameObject rankingScroll;
    public GameObject mySchoolObject;
    public UserInfo userInfo;
    public UILabel contestRestOfDayLabel;

    // Use this for initialization
    void Start()
    {
        userInfo = GameObject.Find ("GameInfo").GetComponent<UserInfo>();
        Debug.Log ("infiniteScore = " + userInfo.infiniteScore);
        // The "#,#" format renders zero as an empty string, so scores up to 100 keep their raw
        // text; 12345 becomes 12,345 while 80 stays 80.
        if (int.Parse (userInfo.infiniteScore) > 100) {
            myPointLabel.text = int.Parse (userInfo.infiniteScore).ToString ("#,#");
        } else {
            myPointLabel.text = userInfo.infiniteScore;
        }	
        myPointRanking.text = "(유저랭킹 " + int.Parse(userInfo.userRanking).ToString("#,#") + "위)";
        // GameObject.Find returns only active objects. The scroll is therefore on while
        // RankingGrid is looked up, and off again until data arrives.
        rankingScroll.SetActive(true);
        for(int i = 0 ; i < 200 ; i ++)
        {
            GameObject rankingGo = (GameObject)Instantiate(Resources.Load(MJCommonDefine.RANKING_SCHOOL_PREFAB_PATH), new Vector3(0,0,0), Quaternion.identity);
            if(i < 10)
            {
                // Names pad the index to three digits, e.g. 7 gives "007" and 42 gives "042",
                // ahead of the clone name. The coroutine rebuilds exactly these names to find
                // rows, so the two must match.
                rankingGo.name = "00" + i + rankingGo.name;
            }
            else if(i < 100)
            {
                rankingGo.name = "0" + i + rankingGo.name;
            }
            else
            {
                rankingGo.name = i + rankingGo.name;
            }

            rankingGo.transform.parent = GameObject.Find("RankingGrid").transform;
        }
        rankingScroll.SetActive(false);

        string destination = MJCommonDefine.API_ADDR + "schoollist";
        WWWForm form = new WWWForm();

        Debug.Log (destination);
        // The id comes from PlayerPrefs and falls back to "empty" when none is stored.
        form.AddField ("userid", PlayerPrefs.GetString ("USERID", "empty"));

        WWW www = new WWW(destination,form);
        StartCoroutine(WaitForSchoolListRequest(www));
    }

    private IEnumerator WaitForSchoolListRequest(WWW www)
    {
        while (!www.isDone)
        {
            yield return www;
        }

        // On an error the reply is only logged and the rows stay blank. Below, the casts and
        // int.Parse calls throw if a key is missing or a value is not numeric.
        if (www.error == null)
        {
            Dictionary<string, object> jsonFullDic = (Dictionary<string, object>)Json.Deserialize(www.text);
            List<System.Object> requestFightDayList = (List<System.Object>)jsonFullDic["fightday"];
            Dictionary<string, object> fightDay = (Dictionary<string, object>)requestFightDayList[0];
            DateTime endDay = new DateTime(int.Parse(fightDay["year"].ToString()),int.Parse(fightDay["month"].ToString()),int.Parse(fightDay["day"].ToString()),
                int.Parse(fightDay["hour"].ToString()),int.Parse(fightDay["min"].ToString()),int.Parse(fightDay["sec"].ToString()));
            // TimeSpan.Days truncates, so 2 days 20 hours left shows D-2.
            contestRestOfDayLabel.text = "대회종료 D-" + (endDay - System.DateTime.Now).Days;

            List<System.Object> requestMySchoolList = (List<System.Object>)jsonFullDic["my"];
            Dictionary<string, object> myscore = (Dictionary<string, object>)requestMySchoolList[0];
            Debug.Log("ranking =  " + myscore["ranking"].ToString());
            
            // The server ranking is zero-based, and one is added for display: 0 shows as 1.
            int myRanking = int.Parse(myscore["ranking"].ToString()) + 1;
            if(myRanking < 10)
            {
                mySchoolRankingLabel.text = myRanking.ToString();
            }
            else
            {
                mySchoolRankingLabel.text = myRanking.ToString("#,#");
            }
            mySchoolNameLabel.text = myscore["name"].ToString();
            // Scores under 100 use plain ToString because "#,#" would print zero as nothing.
            if(int.Parse(myscore["score"].ToString()) < 100)
            {
                mySchoolPointLabel.text = int.Parse(myscore["score"].ToString()).ToString();
            }
            else
            {
                mySchoolPointLabel.text = int.Parse(myscore["score"].ToString()).ToString("#,#");
            }
            mySchoolObject.SetActive(true);

            userInfo.userSchoolRanking = myscore["ranking"].ToString();
            // The player's score over the school's score, truncated to hundredths of a percent:
            // 1234 / 5000 = 0.2468, times 10000 gives 2468, and divided by 100 gives 24.68%.
            float myRatio = float.Parse(userInfo.infiniteScore)/int.Parse(myscore["score"].ToString());
            int myPercentHundredths = (int)(myRatio * 10000);
            float myPercent = myPercentHundredths/100.0f;
            if(userInfo.infiniteScore == "0")
            {
                myPointRatio.text = "0%";
            }
            else
            {
                myPointRatio.text = myPercent.ToString() + "%";
            }
            // Reactivated before the Find calls below, which skip inactive objects.
            rankingScroll.SetActive(true);

            List<System.Object> requestSchoolList = (List<System.Object>)jsonFullDic["other"];
            // At most 200 schools are shown, matching the rows made in Start.
            for(int i = 0 ; i < 200 && i < requestSchoolList.Count ; i ++)
            {
                GameObject schoolObject;
                if(i < 10)
                {
                    schoolObject = GameObject.Find("00" + i + "RankingSchool(Clone)");
                }
                else if(i < 100)
                {
                    schoolObject = GameObject.Find("0" + i + "RankingSchool(Clone)");
                }
                else
                {
                    schoolObject = GameObject.Find(i + "RankingSchool(Clone)");
                }
                

                Dictionary<string, object> school = (Dictionary<string, object>)requestSchoolList[i];
                CRankingSchoolMgr cs = schoolObject.GetComponent<CRankingSchoolMgr>();
                int ranking = i + 1;

                // Only places 1 to 3 turn on a medal sprite.
                if(ranking == 1)
                {
                    cs.ranking1Sprite.SetActive(true);
                }
                else if(ranking == 2)
                {
                    cs.ranking2Sprite.SetActive(true);
                }
                else if(ranking == 3)
                {
                    cs.ranking3Sprite.SetActive(true);
                }
                cs.rankingLabel.text = ranking.ToString("#,#");
                cs.schoolNameLabel.text = school["name"].ToString();

                if(int.Parse(school["score"].ToString()) < 100)
                {
                    cs.pointLabel.text = int.Parse(school["score"].ToString()).ToString();
                }
                else
                {
                    cs.pointLabel.text = int.Parse(school["score"].ToString()).ToString("#,#");
                }
            }

            Debug.Log(DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString() + DateTime.Now.Day.ToString());
            // The PlayerPrefs key is the date as yyyyMMdd. Both rankings compare zero-based values, so
            // a smaller number is a better place.
            if(!bool.Parse(PlayerPrefs.GetString(DateTime.Now.ToString("yyyyMMdd"), "false")) 
                && int.Parse(userInfo.schoolPastRanking) > int.Parse(myscore["ranking"].ToString()))
            {

                UnityEngine.Object rankingUpCongratulationPref = Resources.Load(MJCommonDefine.RANKINGUP_CONGRATULATION_PREFAB_PATH);
                GameObject rankingUpCongratulation = (GameObject)Instantiate(rankingUpCongratulationPref, new Vector3(0,0,0), Quaternion.identity) ;
                // Reparented under UI Root before the local position and scale are set, so those
                // values are relative to it.
                rankingUpCongratulation.transform.parent = GameObject.Find("UI Root").transform;
                rankingUpCongratulation.transform.localPosition = new Vector3(1,1, 1);
                rankingUpCongratulation.transform.localScale = new Vector3(1, 1,1);
                CRankingUpCongratulation ruc = rankingUpCongratulation.GetComponent<CRankingUpCongratulation>();
                // The new and past rankings are both zero-based, so each gets one added for the
                // popup text.
                int ranking = int.Parse(myscore["ranking"].ToString());
                ranking ++;
                ruc.setPage(myscore["name"].ToString(), ranking.ToString("#,#") + "위", 
                            int.Parse(myscore["score"].ToString()).ToString("#,#"), (int.Parse(userInfo.schoolPastRanking) + 1).ToString("#,#") + "위", userInfo.userName);
                // Saving "true" under today's key stops the popup from showing again that day.
                PlayerPrefs.SetString(DateTime.Now.ToString("yyyyMMdd"), "true");
                PlayerPrefs.Save();

            }
        }
        else
        {
            Debug.Log("WWW Error : " + www.error);
        }
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// The object is destroyed after 0.1 seconds, while the world map view opens at once.
    /// </summary>
    void close()
    {
        Destroy (this.gameObject, 0.1f);
        ViewMgr viewMgr = GameObject.Find ("View Mgr").GetComponent<ViewMgr> ();
        viewMgr.ViewWorldMap ();
    }

    /// <summary>
    /// Puts UserInfo into infinite mode at beginner level and clears its stage and hero manager
    /// references. The EndGate prefab is then created at the origin.
    /// </summary>
    void gameStart()
    {
        userInfo.setInfiniteMode(true);
        userInfo.setStageLevel (CCommonDefine.STAGELEVEL_TYPE_BEGINNER);
        userInfo.userInfostageMgr = null;
        userInfo.userInfoheroMgr = null;
        userInfo.setStageInfiniteMode();
        Debug.Log("stageID = " + userInfo.getStageId() + ", level = " + userInfo.getStageLevel() + ", gameLevel = " + userInfo.getGameLevel());
        userInfo.status = string.Empty;
        UnityEngine.Object endGatePrefab = Resources.Load ("Stage/Prefabs/Common/EndGate");
        Instantiate (endGatePrefab, new Vector3 (0, 0, 0), Quaternion.identity);
    }

    public void goWeb()
    {
        Application.OpenURL (MJCommonDefine.SCHOOL_DETAIL_URL);
    }

    public void clickQuestionMark()
    {
        UnityEngine.Object questionAlertPref = Resources.Load ("Menu/Prefabs/schoolQuestionAlert");
        GameObject questionAlert = (GameObject)Instantiate(questionAlertPref, new Vector3(0, 0, 0), Quaternion.identity);
        questionAlert.transform.parent = GameObject.Find ("UI Root").transform;
        questionAlert.transform.localPosition = new Vector3 (0,0,0);
        questionAlert.transform.localScale = new Vector3(1,1,1);      
    }

    public void clickKakao()
    {
        Application.OpenURL ("https://events.example/index.php/event/kakaotalkschool");

    }



}
