/*
 * Drives the tree-naming screen: Start looks up the shared UserInfo, plays the level-up sound when
 * the stored setting string parses as false, and puts a random default name in the input's label.
 * MoveNextPage validates the typed value, falling back to that label text, and hands the accepted
 * name and stageId to UserInfo.sendTree along with this component. sendTreeResult takes a result
 * dictionary and forwards it to the "Birth certificate" object's SetBirthCertificate for every
 * error code.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text.RegularExpressions;

public class CBirthRegistration : MonoBehaviour {

	public UIInput treeName;
	public GameObject birthCertificate;
	public GameObject loading;
	public UILabel errorMessage;
	public UserInfo userInfo;
	public string stageId;

	// Use this for initialization
	void Start () {
		userInfo = GameObject.Find("GameInfo").GetComponent<UserInfo>();
		SetBirthRegistration();
		
		Debug.Log("BirthRegistration Start, Level Up Sound Start");
        string sound = PlayerPrefs.GetString(MJCommonDefine.SETTING_SOUND_ON_OFF, "false");
        // The sound plays when the stored value is "false", which is also the default when nothing
        // is stored; bool.Parse throws on text other than true or false.
        if (!bool.Parse(sound))
        {
            AudioSource source = gameObject.AddComponent<AudioSource>();
            source.clip = Resources.Load(MJCommonDefine.SOUND_MENU_LEVELUP) as AudioClip;
            source.Play();
        }
		string[] treeNames = {  "구름", "코코", "나비", "나루", "나쯔", "달봉", "도레미", "도도", 
		"또봐요", "두옹", "론", "루한", "레오", "라랄랄랄라", "마리오", "미니", "미키", "보리", "보라", 
		"벼리", "삐삐", "브라우니", "샤넬", "실버", "삼식이", "삼순이", "사랑이", "삼삼이", "시아", "앨리스", 
		"윌리", "앰버", "안나", "연아", "유리", "온유", "에릭", "제시카", "제로스", "제임스", 
		"치치", "초코", "크리스탈", "카라", "티파니", "프로도", "혜성", "하하", "향단" };
		
		// The integer overload of Random.Range excludes its upper bound, so the index runs from 0
		// to Length - 1.
		int treeNameIndex = UnityEngine.Random.Range(0,treeNames.Length);
		Debug.Log("treeNameIndex = "+treeNameIndex);
		treeName.label.text = treeNames[treeNameIndex];

	}
	
	
	private void SetBirthRegistration(){
		int stageProgress = int.Parse(userInfo.getTreeCountStr());
		stageProgress += 1;
	}

	/// <summary>
	/// Checks run in order (empty, allowed characters, length), so only the first failure writes
	/// errorMessage; an empty name is caught first because the regex's * also matches an empty
	/// string.
	/// </summary>
	private bool NameCheck(string name){
		Debug.Log("check name");
		if(name ==string.Empty){
			
			if(treeName.label.text ==string.Empty){
				errorMessage.text ="이름을 입력해주세요.";	
			}
			return false;
		}
		
		// Allows only digits, ASCII letters and precomposed Hangul syllables.
		if(!Regex.IsMatch(name, @"^[0-9a-zA-Z가-힣]*$")){
		errorMessage.text ="사용할수 없는 문자를 입력하셨습니다.";
		return false;
		}
		
		// Nine or more characters fail; exactly eight pass.
		if(name.Length >8){
			errorMessage.text ="이름이 너무 길어요! 8자 이하로 줄여주세요.";
			return false;
		}

		return true;
	}

	
	/// <summary>
	/// If the typed value fails, the label text (the random default or whatever it now shows) is
	/// checked and sent instead; if both fail nothing is sent and errorMessage holds the second
	/// check's message.
	/// </summary>
	void MoveNextPage(){
		
		if(NameCheck(treeName.value)){
			loading.SetActive(true);
			userInfo.sendTree(this,treeName.value,stageId);
		}else{
			Debug.Log("basic error"+treeName.label.text);
			if(NameCheck(treeName.label.text)){
				loading.SetActive(true);
				userInfo.sendTree(this,treeName.label.text,stageId);
			}
		}
	}
	
	public void sendTreeResult(Dictionary<string, object> result){
		Debug.Log("sendTreeResult");
		if(result["error_code"].ToString()=="000"){
			
			// Only code "000" increments the local tree count; "100" and other codes still show
			// the certificate, the others after an error popup.
			userInfo.addTreeCount();
			Debug.Log("sendTreeResult = "+result["error_code"].ToString());
			GameObject.Find("Birth certificate").SendMessage("SetBirthCertificate",result);    
						
		}else if(result["error_code"].ToString()=="100"){
			GameObject.Find("Birth certificate").SendMessage("SetBirthCertificate",result);
		}else{
			CErrorPage.PopUp(Localization.Get("error_message_sendtree"),"ERROR",this);
			
			GameObject.Find("Birth certificate").SendMessage("SetBirthCertificate",result);
		}
	}

	// Update is called once per frame
	void Update () {
	
	}
}
