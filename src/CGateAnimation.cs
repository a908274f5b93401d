/*
 * Handles the gate's animation events. GateStartAnimationEvent tells CGameLevel that the gate
 * opened and removes the gate's parent object. In infinity mode, GateEndAnimationEvent posts the
 * user id and score to the server and pauses the game. A coroutine then parses the JSON reply and
 * builds a result page showing the score, the wave, a seed reward, rankings shifted to start at 1,
 * and a percentage. On a new record, the coroutine also updates UserInfo and shows a ranking-up or
 * ranking-down button. If there is no stage info object in the scene, the stage selection scene is
 * loaded instead.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using CMiniJSON;

public class CGateAnimation : MonoBehaviour {

	protected CStageInfo stageInfo;
	protected CGameLevel gameLevel;
	protected UserInfo userInfo;

	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

	public void GateEndAnimationEvent()
	{
		if (GameObject.Find("GameStageInfo") == null) {
			Application.LoadLevel("StageScene");
			return;
		}

		stageInfo = GameObject.Find("GameStageInfo").GetComponent<CStageInfo>();

		if(stageInfo.isInfinityMode)
		{
            // UserInfo is needed later for the seed reward and the record updates. Without a
            // GameInfo object, nothing is sent and the game is not paused.
            if (GameObject.Find("GameInfo") == null)
            {
                return;
            }
            else
            {
                userInfo = GameObject.Find("GameInfo").GetComponent<UserInfo>();
            }
			
			string requestUrl = MJCommonDefine.API_ADDR + "infiniteresult";
			WWWForm form = new WWWForm();

            // If the USERID key is missing, the literal text "empty" is sent as the user id.
            form.AddField("userid", PlayerPrefs.GetString("USERID", "empty"));
			form.AddField("score", stageInfo.scoreCount.ToString());

            Debug.Log("userid = " + PlayerPrefs.GetString("USERID", "empty"));
            Debug.Log("score = " + stageInfo.scoreCount.ToString());


			WWW www = new WWW(requestUrl, form);
			StartCoroutine(this.WaitForInfiniteResultRequest(www));

			// The game is paused from this point, and the result page is built by the coroutine
			// while the time scale stays at zero.
			Time.timeScale = 0;
		}
        
    }

	/// <summary>
	/// Waits for the score request, then builds the result page. Only error codes "100" and "000"
	/// build the page; any other code leaves the game paused with no page, and a network error
	/// opens the error popup.
	/// </summary>
	private IEnumerator WaitForInfiniteResultRequest(WWW www)
	{
		// This is looked up before waiting on the request, and its waveId is shown on the result
		// page.
		gameLevel = GameObject.Find("GameModules").GetComponent<CGameLevel>();
		
		yield return www;
		
		string json_string;
		
		if (www.error == null) {	// 처리가 성공했을 때
			Debug.Log("result = " + www.text);
			
			json_string = www.text;
			
			var jsonFullDic = Json.Deserialize(json_string) as Dictionary<string, object>;
			var requestErrorDic = (Dictionary<string, object>) jsonFullDic["error"];
			
			// Code 100 is handled as an ordinary result and code 000 as a new record. Any other
			// code builds no page and leaves the gate object in place.
			if(requestErrorDic["error_code"].ToString() == "100" | requestErrorDic["error_code"].ToString() == "000")
			{
				var requestResultDic = (Dictionary<string, object>) jsonFullDic["data"];

                //gate animation complate -> result page create 
                GameObject InfiniteResultPrefab = (GameObject)Resources.Load(MJCommonDefine.INFINITE_RESULT_PREFAB_PATH);
				GameObject gameCamera = GameObject.Find("Camera");
                GameObject infiniteResultObject = (GameObject)Instantiate(InfiniteResultPrefab, gameCamera.transform.position, Quaternion.identity);
				infiniteResultObject.transform.parent = gameCamera.transform;
				infiniteResultObject.transform.localScale = new Vector3(1, 1, 1);

				CinfiniteResultMgr infiniteResultMgr = infiniteResultObject.GetComponent<CinfiniteResultMgr>();

				// The ratio is infinitescore divided by score, truncated to two decimals. For
				// example, 1234 over 5000 gives 0.2468, which becomes 2468 after scaling, then
				// 24.68, shown as "24.68%".
				float tempRatio = float.Parse(requestResultDic["infinitescore"].ToString()) / int.Parse(requestResultDic["score"].ToString());
				int scaledRatio =  (int)(tempRatio * 10000);
				
				float myRatio = scaledRatio / 100f;
				
				// The server's ranking is shown one higher, so a ranking of 0 appears as 1위.
				int schoolranking = int.Parse(requestResultDic["schoolranking"].ToString());
				schoolranking++;
				
				// The seed reward is the score divided by ten using integer division, so 1234
				// gives 123.
				int rewardCount = stageInfo.scoreCount;
				rewardCount = rewardCount / 10;
				
				// The "#,#" format groups thousands, and a value of zero formats as an empty
				// string.
				infiniteResultMgr.setResultPage(stageInfo.scoreCount.ToString("#,#"), gameLevel.waveId.ToString("#,#"), rewardCount.ToString("#,#"), schoolranking.ToString("#,#") + "위", int.Parse(requestResultDic["score"].ToString()).ToString("#,#"), myRatio.ToString() + "%");

				userInfo.addSeed(rewardCount);
				
				//신기록 경신일 시 
				if(requestErrorDic["error_code"].ToString() == "000")
				{
					//userinfo에 기록 수정.
					userInfo.infiniteScore = requestResultDic["infinitescore"].ToString();
					
					int userRanking = int.Parse(requestResultDic["userranking"].ToString());
					userRanking++;
					
					userInfo.userRanking = userRanking.ToString();
					
					Debug.Log (requestResultDic["userranking"].ToString());
					
					infiniteResultMgr.highScoreObject.SetActive(true);

					if (CGameManager.Instance.Authenticated) {
						CGooglePlayGame.Instance.AchievementSchool();
					}
					
					//동아리 순위 상승 확인

					Debug.Log (userInfo.userSchoolRanking);

					var requestMySchoolDic = (Dictionary<string, object>) jsonFullDic["my"];
					var requestOtherSchoolDic = (Dictionary<string, object>) jsonFullDic["other"];

					// Both sides add one, so this compares the stored school ranking with the new
					// one. For example, a stored 5 and a new 3 count as moving up, while equal
					// values take the DOWN branch.
					if(int.Parse(userInfo.userSchoolRanking) + 1 > int.Parse(requestMySchoolDic["ranking"].ToString()) + 1)
					{
						Debug.Log ("UP");
						//순위 상승 
						infiniteResultMgr.buttonRankingUP.SetActive(true);

						int myranking = int.Parse(requestMySchoolDic["ranking"].ToString());
						myranking++;
						int otherranking = int.Parse(requestOtherSchoolDic["ranking"].ToString());
						otherranking++;

						infiniteResultMgr.rankingUpPageInfo(myranking.ToString(),
						                                    requestMySchoolDic["name"].ToString(), 
						                                    requestMySchoolDic["score"].ToString(), 
						                                    otherranking.ToString(), 
						                                    requestOtherSchoolDic["name"].ToString(), 
						                                    requestOtherSchoolDic["score"].ToString()
						                                    );
					}
					else
					{
						Debug.Log ("DOWN");
						//순위 하락
						infiniteResultMgr.buttonRankingDown.SetActive(true);
					}
					
				}
				else
				{
					// 신기록 없을 때 
					infiniteResultMgr.buttonRankingDown.SetActive(true);
				}

				// The gate's parent object is removed only after a result page has been built.
				Destroy(transform.parent.gameObject);
			}
		}
		else{
			Debug.Log( "WWW Error : " + www.error);			
			// If the request fails at the network level, no page is built and the error popup
			// opens with this object passed in.
			CErrorPage.PopUp(Localization.Get("error_message_gameresult"), "ERROR", this);
		}
	}

	/// <summary>
	/// The gate's parent object is destroyed right after CGameLevel receives GateOpenComplate.
	/// </summary>
	public void GateStartAnimationEvent()
	{
		CGameLevel gameLevel = GameObject.Find ("GameModules").GetComponent<CGameLevel>();
		gameLevel.SendMessage("GateOpenComplate");
		Destroy(this.transform.parent.gameObject);
	}
}
