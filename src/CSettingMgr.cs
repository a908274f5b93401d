/*
 * Drives a settings screen. Start restores three on/off toggles from PlayerPrefs and shows the
 * controls that match userInfo.userType, and the click handlers flip those toggles, open
 * confirmation popups through CErrorPage, or leave the scene. Account linking runs
 * connectFacebook, then LoginCallback, then CallFBAPI, then Callback, which posts the profile to
 * the server, and finally WaitForConnectFacebookRequest, which reads the reply's error_code.
 * Logout, goTitle and a successful member-out reply all clear stored ids and load IntroScene. The
 * "GameInfo" and "Sound" objects must exist when Start runs, because userInfo and menuSound are
 * looked up there once and used by the later handlers.
 */
using UnityEngine;
using System.Collections;
using CMiniJSON;
using System.Collections.Generic;
using Facebook;

public class CSettingMgr : MonoBehaviour {

	/// <summary>
	/// Each toggle field holds the value the next click will save, which is the inverse of the
	/// value stored now.
	/// </summary>
	private bool bgmSetting;
	private bool soundSetting;
	private bool vibrationSetting;

	/// <summary>
	/// Each sprite is shown when its matching stored setting is true.
	/// </summary>
	public GameObject bgmSprite;
	public GameObject soundSprite;
	public GameObject vibrationSprite;

	public GameObject settingSprite;
	public GameObject loadingView;

	public UILabel idLabel;
	public UILabel titleLabel;

	protected CMenuSound menuSound;
	protected UserInfo userInfo;

	public GameObject logOutUserTypeIcon;
	public UISprite userTypeIconSprite;
	public UISprite logOutUserTypeIconSprite;
	public GameObject logOutLabel;
	public GameObject logoutObject;
	public GameObject memberOutObject;
	public GameObject goTitleObject;
	public GameObject facebookBtn;

	public string ApiQuery = "me";

	/// <summary>
	/// These two are filled from a server reply with error_code "100" and read back by
	/// facebookReLogin.
	/// </summary>
	public string facebook_relogin_id;
	public string facebook_relogin_email;

	// Use this for initialization
	void Start () {
		//Setting Set
		string bgmSettingOnOff = PlayerPrefs.GetString(MJCommonDefine.SETTING_BGM_ON_OFF,"false");
		string soundSettingOnOff = PlayerPrefs.GetString(MJCommonDefine.SETTING_SOUND_ON_OFF,"false");
		string vibrationSettingOnOff = PlayerPrefs.GetString(MJCommonDefine.SETTING_VIBRATION_ON_OFF,"false");
		
		// A missing key reads as "false", so on first run every sprite is hidden. bool.Parse
		// throws on stored text other than true or false, in any casing.
		bgmSprite.SetActive(bool.Parse(bgmSettingOnOff));
		soundSprite.SetActive(bool.Parse(soundSettingOnOff));
		vibrationSprite.SetActive(bool.Parse(vibrationSettingOnOff));
		
		// The value is inverted so that a click saves the opposite state. A stored "true" gives
		// bgmSetting false, so the first bgmClick writes "False".
		bgmSetting = !bool.Parse(bgmSettingOnOff);
		soundSetting = !bool.Parse(soundSettingOnOff);
		vibrationSetting = !bool.Parse(vibrationSettingOnOff);

		// Find returns null when no object has that name, and GetComponent would then throw here.
		menuSound = GameObject.Find("Sound").GetComponent<CMenuSound>();
		userInfo = GameObject.Find("GameInfo").GetComponent<UserInfo>();

		// userType "G" shows the user name as the id; every other type, including unmatched ones,
		// shows the email.
		if (userInfo.userType == "G") {
			idLabel.text = userInfo.getUserName();
		} else {
			idLabel.text = userInfo.getUserEmail();
		}

		titleLabel.text = userInfo.getUserName() + "님의 환경설정";

		if (!CGameManager.Instance.Authenticated) {
			Destroy(GameObject.Find("GoogleLogout"));
		}
		Debug.Log("userType = "+userInfo.userType);
		// Only "G", "E" and "F" change the visibility below; any other type leaves these objects
		// as they were placed in the scene.
		if (userInfo.userType == "G") {
			logOutUserTypeIcon.SetActive (false);

			logoutObject.SetActive (false);
			memberOutObject.SetActive (false);
			goTitleObject.SetActive (true);
			facebookBtn.SetActive (true);
		} else if (userInfo.userType == "E") {
			logOutUserTypeIcon.SetActive (true);

			logOutUserTypeIconSprite.gameObject.SetActive (false);

			logoutObject.SetActive (true);
			memberOutObject.SetActive (true);
			goTitleObject.SetActive (false);
			facebookBtn.SetActive (true);
		} else if (userInfo.userType == "F") {
			logOutUserTypeIcon.SetActive (true);

			logOutUserTypeIconSprite.spriteName = "ui_option_icon_facebook";
			logOutLabel.gameObject.transform.localPosition = new Vector3(15.0f, 0.0f, 0.0f);
			logoutObject.SetActive (true);
			memberOutObject.SetActive (true);
			goTitleObject.SetActive (false);
			facebookBtn.SetActive (false);
		}
	}

	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// The method saves the current field, syncs the sprite, then flips the field. Starting with
	/// bgmSetting true: "True" is saved, the sprite shows, the field becomes false and the music
	/// stops. The next click saves "False", hides the sprite and plays the music. A stored true
	/// therefore goes with stopped music.
	/// </summary>
	public void bgmClick() {
		
		PlayerPrefs.SetString(MJCommonDefine.SETTING_BGM_ON_OFF, bgmSetting.ToString());
		PlayerPrefs.Save();
		
		bgmSprite.SetActive(bgmSetting);
		bgmSetting = !bgmSetting;
		
		if (bgmSetting == true) {
			menuSound.playBgmGameAudioSource();
		} else {
			menuSound.stopBgmGameAudioSource();
		}
	}
	
	/// <summary>
	/// Uses the same save, show, flip order as bgmClick, without touching audio.
	/// </summary>
	public void soundClick() {
		
		PlayerPrefs.SetString(MJCommonDefine.SETTING_SOUND_ON_OFF, soundSetting.ToString());
		PlayerPrefs.Save();
		
		soundSprite.SetActive(soundSetting);
		soundSetting = !soundSetting;
	}
	
	public void vibrationClick() {
		
		PlayerPrefs.SetString(MJCommonDefine.SETTING_VIBRATION_ON_OFF, vibrationSetting.ToString());
		PlayerPrefs.Save();
		
		vibrationSprite.SetActive(vibrationSetting);
		vibrationSetting = !vibrationSetting;
	}

	public void connectFacebook() {
		Debug.Log("connectFacebook");
		FB.Login("email", LoginCallback);

	}
	/// <summary>
	/// Marks "FACEBOOK" as "true" in PlayerPrefs before the Graph request for ApiQuery, whose reply
	/// goes to Callback.
	/// </summary>
	void CallFBAPI()
	{
		PlayerPrefs.SetString ("FACEBOOK", "true");
		PlayerPrefs.Save ();
        //call Facebook
        FB.API(ApiQuery, HttpMethod.GET, Callback);
    }

	/// <summary>
	/// With no error and a query other than a picture path, the JSON reply becomes a connect
	/// request to the server. The string s is only assigned here and is not read afterwards.
	/// </summary>
	void Callback(FBResult result)
    {
        string s = " ";
		if (!string.IsNullOrEmpty(result.Error)) {
			s = "Error Response:\n" + result.Error;

		} else if (!ApiQuery.Contains("/picture")) {
			s = result.Text;

			Dictionary<string, object> dict = Json.Deserialize(s) as Dictionary<string, object>;

			string urlString = MJCommonDefine.API_ADDR+"connectfacebook";
			WWWForm form = new WWWForm();
			form.AddField ("userid", PlayerPrefs.GetString("USERID","empty"));
			// When the profile has no email, the id is sent in its place.
			if(dict.ContainsKey("email"))
			{
				form.AddField ("email", dict["email"].ToString());
			}
			else
			{
				form.AddField ("email", dict["id"].ToString());
			}
			form.AddField ("id", dict["id"].ToString());
			// Users of type "E" keep their existing name; other types send the profile name.
			if (userInfo.userType == "E") {
				form.AddField ("name", userInfo.userName);
			}else{
				form.AddField ("name", dict["name"].ToString());
			}
			
			Debug.Log ("WaitForConnectFacebookRequest Start");
			WWW www = new WWW (urlString,form);
			
			
			StartCoroutine (WaitForConnectFacebookRequest (www));

		} else {
			s = "su = " + result.Text;
		}
    }

	/// <summary>
	/// Polls until the request finishes, then branches on error_code from the reply's "error"
	/// object. Codes other than the four handled here only hide the loading view.
	/// </summary>
	IEnumerator WaitForConnectFacebookRequest(WWW www) {
		Debug.Log("WaitForConnectFacebookRequest END");
		//call http
		while (!www.isDone) 
		{
			yield return www;
		}
		Debug.Log(www.text);
		if(www.error == null){
			loadingView.SetActive(false);
			Debug.Log(www.text);
			Dictionary<string, object> jsonFullDic = Json.Deserialize(www.text) as Dictionary<string, object>;
			
			Dictionary<string, object> requestErrorDic = jsonFullDic["error"] as Dictionary<string, object>;
			
			// On "000" the account becomes type "F" with the id and email the server returned, and
			// IntroScene loads.
			if(requestErrorDic["error_code"].ToString() == "000")
			{
				Dictionary<string, object> requestUserDic = jsonFullDic["user"] as Dictionary<string, object>;
				
				userInfo.setUserId(requestUserDic["id"].ToString());
				userInfo.setUserEmail(requestUserDic["email"].ToString());
				userInfo.setUserType("F");
				Application.LoadLevel("IntroScene");
			}
			else if(requestErrorDic["error_code"].ToString() == "100")
			{
				
				// The returned id and email are kept in fields instead of being applied, so that
				// facebookReLogin can apply them later.
				Dictionary<string, object> requestUserDic = jsonFullDic["user"] as Dictionary<string, object>;
				
				facebook_relogin_id = requestUserDic["id"].ToString();
				facebook_relogin_email = requestUserDic["email"].ToString();
				
				CErrorPage.PopUp(Localization.Get("error_message_use_facebookid"),"ConnectFacebook",this);
				
			}
			else if(requestErrorDic["error_code"].ToString() == "300")
			{
				
				CErrorPage.PopUp(Localization.Get("error_message_out_user"),"ERRORMESSAGEOUR",this);
			}
			else if(requestErrorDic["error_code"].ToString() == "400")
			{
				
				CErrorPage.PopUp(Localization.Get("error_message_connect_is_facebookuser"),"CONNECTUSEEMAILUSER",this);
			}
		}else{
			loadingView.SetActive(false);
			CErrorPage.PopUp(Localization.Get("error_message"),"ERROR",this);
		}
		loadingView.SetActive(false);
	}

	public void facebookReLogin() {
		userInfo.setUserId(facebook_relogin_id);
		userInfo.setUserEmail(facebook_relogin_email);
		userInfo.setUserType("F");
		Application.LoadLevel("IntroScene");
	}

	/// <summary>
	/// Shows the loading view, hides it again on an error or when FB.IsLoggedIn is false, then
	/// continues to CallFBAPI.
	/// </summary>
	void LoginCallback(FBResult result)
    {
		loadingView.SetActive (true);

		if (result.Error != null) {
			Debug.Log ("Error Response:\n" + result.Error);
			loadingView.SetActive(false);
		}else  if (!FB.IsLoggedIn) {
			loadingView.SetActive(false);
			Debug.Log ("Login cancelled by Player");

		} else {
			Debug.Log ("Login was successful!");
		}
		Debug.Log ("userid = "+FB.UserId);
		CallFBAPI ();
    }
	/// <summary>
	/// Only asks for confirmation; googleErrorBtnlogoutClick signs out when it is passed true.
	/// </summary>
	public void googleLogout() {
		CErrorPage.PopUp(Localization.Get("google_popup_logout"),"GoogleLogout",this);
	}

	/// <summary>
	/// On true, signs out through CGameManager and removes the GoogleLogout object from this
	/// screen.
	/// </summary>
	public void googleErrorBtnlogoutClick(bool value) {
		if (value) {
			
			CGameManager.Instance.SignOut();
			Destroy(GameObject.Find("GoogleLogout"));
			
		}
	}

	public void couponClick() {
		Debug.Log ("couponClick");
		Application.OpenURL("https://helpdesk.example/hc/ko/sections/200370180-FAQ");
	}
	
	public void inquireClick() {
		Application.OpenURL ("https://helpdesk.example/hc/ko/requests/new");
		Debug.Log ("inquireClick");
	}
	
	public void logoutClick() {
		CErrorPage.PopUp(Localization.Get("popup_logout"),"Logout",this);
	}
	
	/// <summary>
	/// On true, resets the stored agreement and user id to "empty" and destroys the GameInfo and
	/// Request objects. It then signs out of each service that reports a login and loads
	/// IntroScene.
	/// </summary>
	public void errorBtnlogoutClick(bool value) {
		if (value) {
			
			PlayerPrefs.SetString("AGREEMENT", "empty");
			PlayerPrefs.Save ();

			PlayerPrefs.SetString("USERID", "empty");
			PlayerPrefs.Save ();
			
			Destroy(GameObject.Find("GameInfo"));
			Destroy(GameObject.Find("Request"));

			if (FB.IsLoggedIn) {
				FB.Logout ();
			}
			if (CGameManager.Instance.Authenticated) {
				CGameManager.Instance.SignOut();
			}
			Application.LoadLevel("IntroScene");
		}
	}

	/// <summary>
	/// The agreement flag is reset before any confirmation, so it stays reset even if member-out is
	/// later declined.
	/// </summary>
	public void memberOutClick() {
		PlayerPrefs.SetString("AGREEMENT", "empty");
		PlayerPrefs.Save ();
		Debug.Log("memberOutClick");
		CErrorPage.PopUp("","Member",this);
	}

	/// <summary>
	/// Sends ViewWorldMapSound to the "View Mgr" object before destroying the settings root.
	/// </summary>
	public void closeSettingClick() {
		Debug.Log("closeSettingClick");
		GameObject.Find("View Mgr").SendMessage("ViewWorldMapSound");
		Destroy(settingSprite.gameObject);
	}

	/// <summary>
	/// Performs the same reset as errorBtnlogoutClick, minus the Facebook logout.
	/// </summary>
	public void goTitle() {
		Debug.Log("goTitle");
		
		PlayerPrefs.SetString("AGREEMENT", "empty");
		PlayerPrefs.Save ();
		
		PlayerPrefs.SetString("USERID", "empty");
		PlayerPrefs.Save ();
		
		Destroy(GameObject.Find("GameInfo"));
		Destroy(GameObject.Find("Request"));
		if (CGameManager.Instance.Authenticated) {
			CGameManager.Instance.SignOut();
		}
		Application.LoadLevel("IntroScene");
	}

	/// <summary>
	/// On true, Invoke opens the second confirmation 0.3 seconds later. Invoke finds the method by
	/// name, so memberOut2Click must keep that name.
	/// </summary>
	public void memberOutCheckErrorBtn(bool value) {
		if (value) {
			Invoke ("memberOut2Click", 0.3f);
		} else {
			Debug.Log ("ERROR NO");
		}
	}

	public void memberOut2Click() {
		CErrorPage.PopUp(Localization.Get("popup_memberout"),"MemberOut",this);
	}

	/// <summary>
	/// On true, posts the stored user id to the memberout endpoint; a missing id is sent as
	/// "empty".
	/// </summary>
	public void errorBtn(bool value) {
		if (value) {
			loadingView.SetActive (true);
			Debug.Log ("true");
			
			string urlString = MJCommonDefine.API_ADDR+"memberout";
			WWWForm form = new WWWForm();
			form.AddField ("userid", PlayerPrefs.GetString("USERID","empty"));
			WWW www = new WWW (urlString,form);
			StartCoroutine (WaitForMemberOutRequest (www));
			
		} else {
			Debug.Log ("ERROR NO");
		}
	}

	/// <summary>
	/// Only error_code "000" clears USERID and loads IntroScene. Other codes leave the user on this
	/// screen with the loading view hidden.
	/// </summary>
	IEnumerator WaitForMemberOutRequest(WWW www) {
		
		//call http
		while (!www.isDone) 
		{
			yield return www;
		}
		
		Debug.Log(www.text);
		if(www.error == null){
			Dictionary<string, object> jsonFullDic = Json.Deserialize(www.text) as Dictionary<string, object>;
			
			Dictionary<string, object> requestErrorDic = jsonFullDic["error"] as Dictionary<string, object>;
			
			if(requestErrorDic["error_code"].ToString() == "000")
			{
				PlayerPrefs.SetString("USERID", "empty");
				PlayerPrefs.Save ();

				Application.LoadLevel("IntroScene");
			}
		}else{
			CErrorPage.PopUp(Localization.Get("error_message_memberout"),"ERROR",this);
		}
		loadingView.SetActive(false);
	}
}
