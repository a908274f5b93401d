/*
 * Fills a birth-certificate panel from a server result dictionary passed to SetBirthCertificate,
 * which CBirthRegistration reaches through SendMessage. On error code "000" it shows tree counts,
 * the forest name, a seal sprite taken from the stageguide JSON resource, the user name, today's
 * date and, if present, a school name; on "100" only the name and date. Afterwards, for any code,
 * it sets the shared UserInfo status and destroys either the map or the OK button.
 */
using UnityEngine;
using System.Collections.Generic;


public class CBirthCertificate : MonoBehaviour {

	public UILabel name;
	public UILabel date;
	public UILabel birthForest;
	public UILabel treeForestCount;
	public UILabel treeTotalCount;
	
	protected UserInfo userInfo;
	public GameObject btnOK;
	public GameObject Map;
	public UISprite  seal;
	public GameObject schoolObject;
	public UILabel schoolNameLabel;

	public void SetBirthCertificate(Dictionary<string, object> result){
		userInfo = GameObject.Find("GameInfo").GetComponent<UserInfo>();
		
		if(result["error_code"].ToString()=="000"){	
		
		treeTotalCount.text = userInfo.getTreeCountStr();
			Debug.Log("count = "+result["count"].ToString());
		treeForestCount.text = result["count"].ToString();
		
		TextAsset txt =  (TextAsset)Resources.Load("Menu/Datas/stageguide", typeof(TextAsset));
		List<object> worldNameList = CMiniJSON.Json.Deserialize(txt.text) as List<object>;
		// The stageguide file is a JSON array whose first object maps stage keys to guide entries;
		// the key here comes from result["stage"], while the location label below uses UserInfo's
		// stage id instead.
		Dictionary<string,object> worldNameDic = (Dictionary<string,object>)worldNameList[0];
		Dictionary<string,object> stageGuideDic = (Dictionary<string,object>)worldNameDic[result["stage"].ToString()];
		
		birthForest.text = Localization.Get(userInfo.getStageId()+"_stage_location");
		
		seal.spriteName = stageGuideDic["sealSpriteName"].ToString();

		name.text = userInfo.getUserName();
		// Parts are joined with ". " and not zero-padded, so single-digit months and days stay one
		// digit.
		date.text = System.DateTime.Now.Year.ToString()+". "+ System.DateTime.Now.Month.ToString()+". "+System.DateTime.Now.Day.ToString();
		
		if(result.ContainsKey("school")){
			Debug.Log(result["school"].ToString());
			schoolObject.SetActive(true);
			schoolNameLabel.text = userInfo.schoolName;
		}
		
		}else if(result["error_code"].ToString()=="100"){
			name.text = userInfo.getUserName();
			date.text = System.DateTime.Now.Year.ToString()+". "+ System.DateTime.Now.Month.ToString()+". "+System.DateTime.Now.Day.ToString();
		}
		// A level change or stage id "0" keeps the OK button and sets status CERTIFICATION;
		// otherwise the map stays and status becomes SENDTREE.
		if(userInfo.changeLevel || userInfo.getStageId()=="0"){
			userInfo.status = "CERTIFICATION";
			Destroy(Map);
		}else{
			userInfo.status = "SENDTREE";
			Destroy(btnOK);	
		}
	}

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Both this and GoToGuideBook load the same menuScene.
	/// </summary>
	void GoToMap(){
		Application.LoadLevel("menuScene");
	}
	
	void GoToGuideBook(){
		Application.LoadLevel("menuScene");
		Debug.Log("가이드북으로");
	}
}
