/*
 * Lets the player choose a nickname. The typed name is first validated locally, then posted with
 * the stored user id to the makenickname endpoint, and a coroutine handles the server reply. On
 * success the name is stored in UserInfo, a toast is shown, the popup closes and, when
 * connectFacebook is set, IntroScene loads. A network failure or error code 300 shows the error
 * page. Cancelling closes the popup and notifies the title manager if one exists.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using CMiniJSON;


public class CMakeNickName : MonoBehaviour {

	public UILabel nickNameLabel;
	public UILabel errorMessageLabel;
	public bool connectFacebook;
	public string errorMessage;

	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	
	public void makeNickName(){
		Debug.Log("nick = " + nickNameLabel.text);
		if(NameCheck(nickNameLabel.text))
		{
			string apiAddress = MJCommonDefine.API_ADDR;
			apiAddress += "makenickname";
			
			WWWForm form = new WWWForm();  
			
			// Uses "empty" when no USERID has been saved.
			form.AddField("userid", PlayerPrefs.GetString("USERID", "empty"));
			
			form.AddField("name", nickNameLabel.text);
			
			Debug.Log("makeNickName Start");
			
			WWW www = new WWW(apiAddress, form);
			
			StartCoroutine(WaitForMakeNickNameRequest(www));
		}
		else
		{
			// NameCheck sets errorMessage before it returns false, so this shows the reason for
			// the failure.
			errorMessageLabel.text = errorMessage;
		}
	}

	
	public void makeNickNameCancel()
	{
		Destroy (this.gameObject);
		
		if(GameObject.Find("titileMgr") != null)
		{
			titleMgr titileMgr = GameObject.Find("titileMgr").GetComponent<titleMgr>();
			titileMgr.cancelMakeNickName();
		}
	}
	
	//유저 이름 유효성 체크	
	public bool NameCheck(string name)
	{		
		if(name == string.Empty)
		{
			errorMessage = Localization.Get("namecheck_enter_name");
			return false;
		}

		// Passes if any one character is a Latin letter or Hangul syllable, so "12a!" is accepted
		// and only names like "123" fail.
		if(!Regex.IsMatch(name, "[a-zA-Z가-힣]"))
		{
			errorMessage = Localization.Get("namecheck_unavailable_character");
			return false;
		}

		// Korean allows at most 8 characters and other languages 12, so a 10-character name passes
		// only outside Korean.
		if (Localization.language != "Korean")
		{
			if(name.Length > 12)
			{
				errorMessage = Localization.Get("namecheck_too_long");
				return false;
			}
		}
		else if(name.Length > 8)
		{
			errorMessage = Localization.Get("namecheck_too_long");
			return false;
		}

		return true;		
	}
	
	IEnumerator WaitForMakeNickNameRequest(WWW www) {	
		
		Debug.Log("makeNickName END");
		
		while(!www.isDone)
		{			
			yield return www;
		}
		
		Debug.Log(www.text);
		
		if(www.error == null)
		{
			Debug.Log(www.text);
			Dictionary<string, object> jsonFullDic= (Dictionary<string, object>)Json.Deserialize(www.text);
			
			Dictionary<string, object> requestErrorDic= (Dictionary<string, object>)jsonFullDic["error"];
			
			// For codes other than 000 and 300 nothing happens, and the popup stays open.
			if(requestErrorDic["error_code"].ToString() == "000")
			{
				
				UserInfo userInfo = GameObject.Find("GameInfo").GetComponent<UserInfo>();
				Dictionary<string, object> userDic = (Dictionary<string, object>) jsonFullDic["user"];
				
				Debug.Log(userDic["name"].ToString());
				
				userInfo.setUserName(userDic["name"].ToString());
				
				CUnityToast.UnityToast(userDic["name"].ToString() + Localization.Get("menu_toast_login"), new Vector2(0.0f, 0.0f));
				
				Destroy(this.gameObject);
				
				if (connectFacebook)
					Application.LoadLevel("IntroScene");
				
			}
			else if(requestErrorDic["error_code"].ToString() == "300")
			{
				CErrorPage.PopUp(Localization.Get("error_network"), "ERROR", this);
			}
		} 
		else
		{
			CErrorPage.PopUp(Localization.Get("error_network"), "ERROR", this);
		}
	}
}
