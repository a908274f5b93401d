/*
 * Drives one opened message popup. CMessageMgr instantiates the prefab and fills its photo, text
 * and button fields. Start then hides the action button when there is no action, and clickBtn
 * performs the action chosen by btn_type1, using btn_type2 as its argument. Most actions destroy
 * both the message list and this popup first, then open another screen found by name or built from
 * Resources prefabs.
 */
using UnityEngine;
using System.Collections.Generic;
using CMiniJSON;

public class CMessageDetailMgr : MonoBehaviour {

	// 이미지
	public UITexture mainPhotoTexture;
	public DownloadTexture mainPhotoDownloadTexture;
	public UITexture postPhotoTexture;
	public DownloadTexture postPhotoDownloadTexture;

	// 등기우편 메시지 텍스트
	public UILabel subjectLabel;
	public UILabel messageLabel;
	public UILabel nameLabel;

	// 텍스트 버튼
	public UIButton btn_message;
	public string btn_type1;
	public string btn_type2;
	public UILabel btn_label;

	public GameObject messageList;
	public GameObject messageDetail;

	private static Dictionary<string, int> hf;

	/// <summary>
	/// Start runs after the instantiating method has returned, so btn_type1 already holds the value
	/// CMessageMgr set; an empty type or "7" hides the button.
	/// </summary>
	void Start () {
		Debug.Log ("btn_type1 = " + btn_type1);
		if ( btn_type1 == string.Empty || btn_type1 == "7") {
			Debug.Log("DESTROY");
			btn_message.gameObject.SetActive(false);
		}
	}

	void Update () {
	
	}
	
	// 뒤로가기
	void closeMessageDetail() {
		Destroy (this.gameObject);

	}
	
	/// <summary>
	/// Dispatch on btn_type1: "1" opens a mail link and "6" opens btn_type2 as a URL. "8" opens it
	/// after a one-time reward, and "9" appends the user's email to it. "2", "3" and "5" switch to
	/// other screens, while "4" and "10" build list screens. Unmatched types only log.
	/// </summary>
	public void clickBtn() {
		Debug.Log ("btn_type1 = " + btn_type1 + ", btn_type2 = " + btn_type2);

		switch (btn_type1) {
		case "1":
			Application.OpenURL ("mailto:" + btn_type2);
			break;
		case "2":
			Destroy (messageList);
			Destroy (messageDetail);
			ViewMgr viewMgr = GameObject.Find( "View Mgr" ).GetComponent<ViewMgr>();
			viewMgr.ViewJewelry();
			break;
		case "3":
			Destroy (messageList);
			Destroy (messageDetail);
			GameObject heroBook;
			heroBook = GameObject.Find("UI Root").transform.FindChild("Hero Book").gameObject;
			heroBook.SetActive(true);
			break;
		case "4":
			Destroy (messageList);
			Destroy (messageDetail);
			Object stageListPrefab = Resources.Load(MJCommonDefine.STAGE_LIST_PREFAB_PATH);
			Object stagePrefab = Resources.Load(MJCommonDefine.STAGE_PREFAB_PATH);
			Object commingSoonStagePrefab = Resources.Load(MJCommonDefine.COMMING_SOON_STAGE_PREFAB_PATH);
			
			GameObject stageListGo = (GameObject)Instantiate(stageListPrefab, new Vector3(0,0,0), Quaternion.identity);
			
			UserInfo userInfo = GameObject.Find("GameInfo").GetComponent<UserInfo>();
			// btn_type2 is the stage-group key. It renames this object, then indexes both
			// userInfo.stageGroupDic and the groupinfo JSON, so a key missing from either makes
			// the lookup throw.
			this.name = btn_type2;
			List<CStage> stages = userInfo.stageGroupDic[this.name];
			
			CStageListMgr stageListMgr = stageListGo.GetComponent<CStageListMgr>();
			TextAsset txt= (TextAsset)Resources.Load("Intro/Datas/groupinfo", typeof(TextAsset));
			// groupinfo is a JSON array whose first element is an object keyed by group name; the
			// group entry supplies the icon, the label and the total stagecount.
			var jsonFullArray = (List<object>)Json.Deserialize(txt.text);
			var jsonFullDic = (Dictionary<string, object>)jsonFullArray[0];
			var stageInfoDic = (Dictionary<string, object>)jsonFullDic[this.name];
			
			stageListMgr.setInfo(stageInfoDic["iconspritename"].ToString(), stageInfoDic["lablename"].ToString());
			for ( int i=0; i<stages.Count;i++ )
			{
				GameObject stageGo =  (GameObject)Instantiate(stagePrefab, new Vector3(0,0,0), Quaternion.identity);
				// Prefixing the loop index gives each instance a distinct name in loop order.
				stageGo.name = i + stageGo.name;
				stageGo.transform.parent = GameObject.Find("StageListGrid").transform;
				
				CStage cs = stages[i];
				CStageListIconMgr si = stageGo.GetComponent<CStageListIconMgr>();
				si.icon.spriteName = cs.iconSpriteName;
				si.stageName.text = cs.lableName;
				si.stageId = cs.stageId;
				si.stageList = stageListGo;
			}
			
			// Coming-soon placeholders fill the slots from the unlocked count up to stagecount.
			// For example, 3 unlocked stages with stagecount 5 give placeholders at indexes 3 and
			// 4. If stagecount is not above the unlocked count, none are added.
			for ( int i=stages.Count; i<int.Parse(stageInfoDic["stagecount"].ToString()); i++ )
			{
				GameObject stageGo =  (GameObject)Instantiate(commingSoonStagePrefab, new Vector3(0,0,0), Quaternion.identity);
				stageGo.name = i + stageGo.name;
				stageGo.transform.parent = GameObject.Find("StageListGrid").transform;
			}
			break;
			
		case "5":
			Destroy (messageList);
			Destroy (messageDetail);
			GameObject stageGuideGo =  GameObject.Find("UI Root").transform.FindChild("Stage Guide").gameObject;
			CStageGuideMgr stageguideMgr = GameObject.Find("UI Root").transform.FindChild("Stage Guide").GetComponent<CStageGuideMgr>();
			stageGuideGo.SetActive(true);
			stageguideMgr.setStageGuide(btn_type2, 1, 1);
			break;
		case "6":
			Debug.Log("6");
			Application.OpenURL (btn_type2);
			break;
		case "8":
			Debug.Log("8");
			UserInfo rewardUserInfo = GameObject.Find("GameInfo").GetComponent<UserInfo>();
			// The per-user PlayerPrefs key defaults to "empty" when unset, so rewardJewerly(10,
			// ...) runs once per user on this device, while the URL opens every time.
			if (PlayerPrefs.GetString("KAKAOREWARD" + rewardUserInfo.getUserId(), "empty") == "empty") {
				rewardUserInfo.rewardJewerly(10, "KAKAO");
				PlayerPrefs.SetString("KAKAOREWARD" + rewardUserInfo.getUserId(), "OK");
				PlayerPrefs.Save();
			}
			Application.OpenURL (btn_type2);
			break;
		case "9":
			Debug.Log("9");
			UserInfo emailUserInfo = GameObject.Find("GameInfo").GetComponent<UserInfo>();
			Application.OpenURL (btn_type2 + "/" + emailUserInfo.getUserEmail());
			Debug.Log (btn_type2 + "/" + emailUserInfo.getUserEmail());
			break;
		case "10":
			Destroy (messageList);
			Destroy (messageDetail);
			
			UserInfo schoolUserInfo = GameObject.Find("GameInfo").GetComponent<UserInfo>();
			// Stores a per-user SCHOOL flag, then builds a school list with four fixed entries
			// labelled elementary, middle, high school and university, each with type 1 and its
			// index.
			PlayerPrefs.SetString("SCHOOL" + schoolUserInfo.getUserId(), "true");
			PlayerPrefs.Save();
			
			GameObject schoolListGO = (GameObject)Instantiate(Resources.Load(MJCommonDefine.SCHOOL_LIST_PREFAB_PATH), new Vector3(0,0,0), Quaternion.identity);
			for ( int i=0; i<4; i++) {
				Debug.Log("school"+i);
				GameObject schoolGO =  (GameObject)Instantiate(Resources.Load(MJCommonDefine.SCHOOL_PREFAB_PATH), new Vector3(0,0,0), Quaternion.identity);
				schoolGO.name = i + schoolGO.name;
				schoolGO.transform.parent = GameObject.Find("SchoolGrid").transform;
				
				CSchoolMgr csmgr = schoolGO.GetComponent<CSchoolMgr>(); 
				if ( i==0 )
					csmgr.label.text = "초등학교";
				else if ( i==1 )
					csmgr.label.text = "중학교";
				else if ( i==2 )
					csmgr.label.text = "고등학교";
				else if ( i==3 )
					csmgr.label.text = "대학교";
				
				csmgr.type = 1;
				csmgr.index = i;
			}
			
			CSchoolListMgr schoolListMgr = GameObject.Find("SchoolSelectList(Clone)").GetComponent<CSchoolListMgr>();
			
			break;
		default:
			Debug.Log("default");
			break;
		}
	}

}
