/*
 * Builds and fills the mission popup. The static getMissionDic turns the player's mission-level
 * string, such as "2-O-X-X", into a mission map: it picks that level's entry from the stage's
 * mission JSON and marks each mission whose flag is "O" as completed. missionOpen creates the
 * popup prefab and passes that map to setMission. setMission fills up to three icon and label
 * slots and removes the panels that should not show. GoToMap and PlayAgain show an upgrade popup
 * the first time loseCount is zero, and load a scene directly on later calls.
 */
using UnityEngine;
using System.Collections.Generic;
using CMiniJSON;

public class CMissionMgr : MonoBehaviour {
	public UISprite mission1Sprite;
	public UISprite mission2Sprite;
	public UISprite mission3Sprite;
	
	public UILabel mission1Name;
	public UILabel mission2Name;
	public UILabel mission3Name;
	
	public UILabel mission1Message;
	public UILabel mission2Message;
	public UILabel mission3Message;
	
	public GameObject gameAfter;
	public GameObject gameBefore;
	public GameObject gameAfterWin;
	public GameObject gameAfterLose;
	
	public GameObject gameObjectMission;
	
	public UserInfo userInfo;
	
	protected Object BirthPref;
	
	private static Dictionary<string, int> gw;
	// Use this for initialization
	void Start () {
		userInfo = GameObject.Find("GameInfo").GetComponent<UserInfo>();
		BirthPref = Resources.Load("Menu/Prefabs/BirthPref");
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	private void closeMission(){
		GameObject.Destroy(gameObject);
	}
	
	public void GoToMap(){
		// While loseCount is zero, this shows the popup, hides "Lose" and stores the chosen
		// destination in userInfo.status. It then increments loseCount, so the next call takes the
		// else branch and loads the scene at once.
		if(userInfo.loseCount == 0){
			CErrorPage.PopUp(Localization.Get("popup_heroupgrade"), "Stage", this);
			GameObject.Find("Lose").SetActive(false);
			userInfo.status = "GOTOMAP";
			userInfo.loseCount++;
		}else{
			Application.LoadLevel("menuScene");
		}
	}
	
	public void PlayAgain(){
		if(userInfo.loseCount == 0){
			// 영웅 레벨업 튜토리얼
			CErrorPage.PopUp(Localization.Get("popup_heroupgrade"), "Stage", this);
			GameObject.Find("Lose").SetActive(false);
			Debug.Log("다시하기");
			userInfo.status = "PLAYAGAIN";
			userInfo.loseCount++;
		}else{
			Application.LoadLevel("StageScene");
		}
	}
	
	public void buttonClicked(){
		Debug.Log("확인");
		GameObject birthPopup = (GameObject)GameObject.Instantiate(BirthPref, new Vector3(0,0,0), Quaternion.identity);
		CBirthRegistration birthRegistration = GameObject.Find ("Birth registration").GetComponent<CBirthRegistration>();
		birthRegistration.stageId = userInfo.getStageId();
		// Parents the popup under the UI Root and resets its local position and scale, then
		// destroys the mission popup object.
		birthPopup.transform.parent = GameObject.Find("UI Root").transform;
		birthPopup.transform.localPosition = new Vector3(1f,1f,1f);
		birthPopup.transform.localScale = new Vector3(1f,1f,1f);
		
		GameObject.Destroy(gameObjectMission);
	}
	
	public void setMission(Dictionary<string, object> mission, bool start){
		bool check = true;
		// When start is true the popup is shown before play, so the after-game panel is removed;
		// otherwise the before-game panel is removed.
		if(start){
			GameObject.Destroy(gameAfter);
		}else{
			GameObject.Destroy(gameBefore);
		}
		int count = 0;
		foreach(KeyValuePair<string, object> one in mission) {
			Dictionary<string, object> oneMission = (Dictionary<string, object>)one.Value;
			
			// Once a mission parses as false, check stays false, so it ends true only if every
			// mission is complete. An empty map leaves it true.
			if(check){
				check = bool.Parse(oneMission["complated"].ToString());
			}
			// 설명
			string name = string.Empty;
			string complatedStr = string.Empty;
			// A key outside "1" to "8" leaves the name and text empty.
			switch(one.Key) {
		        case "1" : // 몬스터 제거
					name = "돌격형 몬스터 제거하기";
					complatedStr = oneMission["count"] + "마리";
		            break;
				
				case "2":
					name = "아군유닛 배치하기";
					complatedStr = oneMission["count"] + "명 이상";
					break;
				
				case "3":
					name = "아군유닛 배치하기";
					complatedStr = oneMission["count"] + "명 이하";
					break;
				
				case "4":
					name = oneMission["name"] + " 활용하기";
					complatedStr = oneMission["count"] + "명 이상";
					break;
				
				case "5":
					name = "아군유닛 업그레이드하기";
					complatedStr = oneMission["count"] + "단계";
					break;
					
				case "6":
					name = "동물 구조하기";
					complatedStr = oneMission["count"] + "마리";
					break;
				
				case "7":
					name = "나뭇잎 모으기";
					complatedStr = oneMission["count"] + "개";
					break;
				
				case "8":
					name = "영웅으로 몬스터 죽이기";
					complatedStr = oneMission["count"] + "마리";
					break;
		    }
			Debug.Log (oneMission["complated"]);
			// 조건에 따라 spriteName이 달라짐, 왼쪽에 숫자가 미션 번호
			string imageSubFix = string.Empty;
			// An incomplete mission gets the "_disable" suffix: key "2" not complete gives
			// "gui_play_mission_2_disable".
			if(!bool.Parse(oneMission["complated"].ToString())) {
				imageSubFix = "_disable";
			}
			
			// Slots are filled in enumeration order. A fourth or later mission overwrites the
			// third slot.
			if(count == 0) {
				mission1Sprite.spriteName = "gui_play_mission_" + one.Key + imageSubFix;
				mission1Message.text = complatedStr;
				mission1Name.text = name;
			} else if (count == 1) {
				mission2Sprite.spriteName = "gui_play_mission_" + one.Key + imageSubFix;
				mission2Message.text = complatedStr;
				mission2Name.text = name;
			} else {
				mission3Sprite.spriteName = "gui_play_mission_" + one.Key + imageSubFix;
				mission3Message.text = complatedStr;
				mission3Name.text = name;
			}
			count++;
		}
		
		// All complete destroys the lose panel, so the win panel remains; otherwise the win panel
		// is destroyed.
		if(check) {
			GameObject.Destroy(gameAfterLose);
		} else {
			GameObject.Destroy(gameAfterWin);
		}
	}
	
	public static void missionOpen(Dictionary<string, object> mission, bool start){
		GameObject missionPopup = (GameObject)GameObject.Instantiate(Resources.Load(MJCommonDefine.MISSION_PREFAB_PATH), new Vector3(0,0,0), Quaternion.identity);
		CMissionMgr missionMgr = missionPopup.GetComponent<CMissionMgr>();
		missionMgr.setMission(mission, start);
	}
	
	public static Dictionary<string, object> getMissionDic(string stage_id, string stage_level, bool start){
		UserInfo user_info = GameObject.Find("GameInfo").GetComponent<UserInfo>();
		string missionlevel = user_info.getStageMissionLevel(stage_id, stage_level);
		// With three O flags at popup start, the level advances and the flags reset. For example,
		// "2-O-O-O" becomes "3-X-X-X", which is saved before the JSON is read. Only the first
		// character is parsed, so the level must be a single digit.
		if(missionlevel.Contains("O-O-O")&start){
			int currentLevel = int.Parse(missionlevel.Substring(0,1));
			int level = currentLevel+1;
			missionlevel = ""+level+"-X-X-X";
			user_info.setStageMissionLevelStr(stage_id, stage_level, missionlevel);
		}
		
		TextAsset textAsset = (TextAsset)Resources.Load("Stage/Datas/stage"+stage_id+"/mission_"+stage_level, typeof(TextAsset));
               
        string str = textAsset.text;
		string[] splitMissionLevel = missionlevel.Split('-');
		// The mission level is 1-based, while the JSON array is 0-based. Level 2 selects
		// missionLevelList[1].
		int missionMapLevel = int.Parse(splitMissionLevel[0].ToString())-1;
		List<object> missionLevelList = (List<object>)Json.Deserialize(str);
		
		// A level beyond the JSON array's length returns null.
		if(missionLevelList.Count>missionMapLevel){
			Dictionary<string, object> levelMissionMap = (Dictionary<string, object>)missionLevelList[missionMapLevel];
			int count=1;
			// count starts at 1 to skip the level field, so the first mission in map order reads
			// flag 1. Only "O" forces "True"; other flags keep the JSON's own complated value.
			foreach (KeyValuePair<string, object> one in levelMissionMap) {
				Dictionary<string, object> oneMission = (Dictionary<string, object>)one.Value;
				if(splitMissionLevel[count]=="O"){
					oneMission["complated"] = "True";
				}
				count++;
			}
			return levelMissionMap;
		}
		return null;
	}
	
}
