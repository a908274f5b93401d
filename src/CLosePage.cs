/*
 * Drives the defeat screen using the shared UserInfo's loseCount. On the first loss, both the map
 * and retry buttons show a hero upgrade popup, hide the Lose object, record the chosen action in
 * status and increment loseCount. Later losses load the menu or stage scene directly. SetPage
 * shows the bean count and, after an earlier loss, spawns the lose result prefab.
 */
using System;
using UnityEngine;

public class CLosePage : MonoBehaviour
{
    public UILabel beanLabel;
    public UISprite goMapSprite;
    public UISprite againSprite;
    public UserInfo userInfo;

    public GameObject result;
    
    // Use this for initialization
    void Awake()
    {
        // The go-to-map sprite starts hidden until SetAlpha makes it visible.
        goMapSprite.alpha = 0;
        userInfo = GameObject.Find("GameInfo").GetComponent<UserInfo>();

        Debug.Log("CLosePage Awake");
        
    }

    void Start()
    {

    }

    void Update()
    {
        
    }

    // 로즈 페이지 활성화
    public void SetPage( int bean)
    {
        userInfo = GameObject.Find("GameInfo").GetComponent<UserInfo>();
        if (userInfo.loseCount != 0)
        {
            UnityEngine.Object resultPrefab = Resources.Load(MJCommonDefine.RESULT_LOSE_HERO_PREFAB_PATH);
            GameObject.Instantiate(resultPrefab, new Vector3(0, 0, 0), Quaternion.identity);
        }
        Debug.Log("setpage = " + bean);
        beanLabel.text = bean.ToString();

        
    }

    // 맵으로 이동
    public void GoToMap()
    {
        if (userInfo.loseCount == 0)
        {
            CErrorPage.PopUp(Localization.Get("popup_heroupgrade"), "Stage", this);
            GameObject.Find("Lose").SetActive(false);

            userInfo.status = "GOTOMAP";
            userInfo.loseCount++;
        }
        else
            Application.LoadLevel("menuScene");
    }

    // 다시하기
    public void PlayAgain()
    {
        if (userInfo.loseCount == 0)
        {
            CErrorPage.PopUp(Localization.Get("popup_heroupgrade"), "Stage", this);
            GameObject.Find("Lose").SetActive(false);
            Debug.Log("다시하기");
            userInfo.status = "PLAYAGAIN";
            userInfo.loseCount++;
        }
        else
            Application.LoadLevel("StageScene");
    }
    public void gameEnd()
    {
        Debug.Log(userInfo.mission.Count );
       
        // Opens the missions for the current stage id and level, passing false to both calls, then
        // destroys the result object.
        CMissionMgr.missionOpen(CMissionMgr.getMissionDic(userInfo.getStageId(), userInfo.getStageLevel(), false),false);
        Destroy(result);
    }

    // 맵 이동 버튼 표시
    public void SetAlpha()
    {
        goMapSprite.alpha = 1;
    }

}
