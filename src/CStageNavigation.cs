/*
 * A popup that recommends the next stage. Start reads the current stage from UserInfo, maps it
 * through RecommendStageId, and shows that stage's flag and localized name. GoStageGuide opens the
 * Stage Guide for the recommendation with the navigation bonus set, and Close destroys the popup.
 */
using UnityEngine;
using System.Collections.Generic;

public class CStageNavigation : MonoBehaviour
{
	public UILabel stageName;
	public UISprite stageFlag;
	public UserInfo userInfo;
	
	public List<string> stageIdNavi = new List<string>();
	public string stageId;
	
	
	// Use this for initialization
	void Start () 
	{
		userInfo = GameObject.Find("GameInfo").GetComponent<UserInfo>();
		stageId = RecommendStageId(userInfo.getStageId());
		SetNavigation(stageId);
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
	
	/// <summary>
	/// A fixed table of next stages, in which some entries depend on progress. For "3", stage "5"
	/// with grade 0 leads to "1" and otherwise to "5". For "9", a cleared "13" is preferred over
	/// "7". For "12", the first of "10", "6" and "5" with a nonzero grade is chosen, else "4". "0"
	/// and unknown ids give "0".
	/// </summary>
	public string RecommendStageId(string currentId)
	{
		switch(currentId)
		{
		case "0":
			return "0";
		case "1":
			return "2";
		case "2":
			return "3";
		case "3":
			if(userInfo.getStageGrade("5") == 0)
				return "1";
			else
				return "5";
		case "4":
			return "5";
		case "5":
			return "1";
		case "6":
			return "7";
		case "7":
			return "8";
		case "8":
			return "9";
		case "9":
			if(userInfo.getStageGrade("13") != 0)
				return "13";
			else
				return "7";
		case "10":
			return "11";
		case "11":
			return "12";
		case "12":
			if(userInfo.getStageGrade("10") != 0)
				return "10";
			else if(userInfo.getStageGrade("6") != 0)
				return "6";
			else if(userInfo.getStageGrade("5") != 0)
				return "5";
			else
				return "4";
		case "13":
			return "7";
		default:
			return "0";
		}
	}
	
	/// <summary>
	/// Looks the id up in the stageguide JSON, which throws for an id it lacks. An id of "0" closes
	/// the popup at once, so that recommendation is never shown.
	/// </summary>
	public void SetNavigation(string id)
	
	{
		TextAsset json = (TextAsset)Resources.Load("Menu/Datas/stageguide", typeof(TextAsset));
		List<object> stageGuideList = (List<object>)CMiniJSON.Json.Deserialize(json.text);
		Dictionary<string, object> stageGuideDic = (Dictionary<string, object>)stageGuideList[0];
		Dictionary<string, object> stageGuide = (Dictionary<string, object>)stageGuideDic[id];
		
		stageFlag.spriteName = stageGuide["flagSpriteName"].ToString();
		stageName.text = Localization.Get(id + "_stage_name");

			
		if(id == "0")
			Close();
	}
	
	public void GoStageGuide()
	{
		GameObject guide = GameObject.Find("UI Root").transform.FindChild("Stage Guide").gameObject;
		CStageGuideMgr guideMgr = GameObject.Find("UI Root").transform.FindChild("Stage Guide").GetComponent<CStageGuideMgr>();
		guide.SetActive(true);
		// The stage is stored as selected before the guide view opens and before the guide is
		// filled for stageId.
		userInfo.setStageSelect(stageId);
		GameObject.Find("View Mgr").SendMessage("ViewStageGuide");
		guideMgr.setStageGuide(stageId, userInfo.getStageGrade(stageId) , userInfo.getStageEpisode(stageId));
		guideMgr.BonusSprite.SetActive(true);
		// The bonus flag and sprite stay on until CStageNavigationAlert.GoToMap or the next
		// CStageMgr.Start clears them.
		PlayerPrefs.SetString("NaviBonus", "True");
		
		Destroy(this.gameObject);
	}
	
	public void Close()
	{
		Destroy(this.gameObject);
	}
}
