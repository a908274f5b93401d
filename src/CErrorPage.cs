/*
 * Provides one modal message popup for the whole game, with its state held in static fields. PopUp
 * records the owner and status, instantiates the Error prefab and sets its text. It then switches
 * between the Default, Stage and member-out button groups according to the status. ClosePage
 * receives the pressed button and clears the open flag. It then picks an action by comparing the
 * status and the owner's runtime type in a fixed order, and finally forgets the owner. OnDestroy
 * adds one extra step for the "Review" status.
 */
using UnityEngine;

public class CErrorPage : MonoBehaviour {
	
	public UILabel errorMessage;
	
	public GameObject memberOutObject;
	
	
	/// <summary>
	/// Shared by all instances. While true, PopUp returns at once, so only one popup can exist.
	/// ClosePage clears it, and so does CBackMgr when it destroys the popup directly.
	/// </summary>
	public static bool isOpenPopup = false;

	/// <summary>
	/// Status of the current or most recent popup. ClosePage and OnDestroy read it, and it is not
	/// cleared on close.
	/// </summary>
	public static string errorStatus;
	/// <summary>
	/// Component that opened the popup. ClosePage casts it to the concrete manager type that the
	/// status or type check expects, and sets it to null when done.
	/// </summary>
	public static MonoBehaviour openPopUpObject;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	/// <summary>
	/// Runs however the popup is destroyed, including CBackMgr's Escape handling. With status
	/// "Review" it opens the StageNavigation prefab.
	/// </summary>
	void OnDestroy()
	{
		if(errorStatus == "Review")
		{
			Instantiate(Resources.Load("Menu/Prefabs/StageNavigation"));
		}
	}

	public void SetPage(string message){
		errorMessage.text = message;
	}
	
	/// <summary>
	/// game is the pressed button. The names "Stage1" and "Stage2" select the choice, and in most
	/// branches Stage1 passes false and Stage2 passes true.
	/// </summary>
	public void ClosePage(GameObject game){
		Debug.Log ("name = "+game.name+" openPopUpObject.GetType().Name = "+openPopUpObject.GetType().Name);
		
		// The open flag is cleared before any callback runs, so a callback can open a new popup.
		Destroy(gameObject);
		isOpenPopup = false;
		
		if(errorStatus == "UPGRADE")
		{
			Debug.Log ("UPGRADE");
			Application.OpenURL(MJCommonDefine.UPDATE_URL);
			Application.Quit();
		}
		else if(errorStatus == "ERROR")
		{
			Debug.Log ("ERROR");	
			Application.Quit();
		}
		else if(errorStatus == "USEEMAILUSER")
		{
			titleMgr title = (titleMgr)openPopUpObject;
			title.login_tp3();	
		}
		else if(errorStatus == "CONNECTUSEEMAILUSER")
		{
			Application.LoadLevel("IntroScene");
		}
		else if(errorStatus == "Review")
		{
			if(game.name == "Stage1") {
				//pass
			}
			else if(game.name == "Stage2") {
                UserInfo userInfo = GameObject.Find("GameInfo").GetComponent<UserInfo>();
                // The flag is stored per user id and saved before the update URL is opened.
                PlayerPrefs.SetString("REWARDREVIEW"+userInfo.getUserId(), "OK");
                PlayerPrefs.Save();
				Application.OpenURL (MJCommonDefine.UPDATE_URL);
			}
		}
		else if(errorStatus == "JewelryEvent")
		{
			UserInfo userInfo = GameObject.Find("GameInfo").GetComponent<UserInfo>();
			Application.OpenURL (userInfo.eventLink);
		}
		else if(errorStatus == "FORESTMAP")
		{
			if(game.name == "Stage1") {
				//pass
			}
			else if(game.name == "Stage2") {
				CStageMgr stageMgr = (CStageMgr)openPopUpObject;
				stageMgr.openWebForestMap();
			}
		}
		else if(errorStatus == "RANK")
		{
			if(game.name == "Stage1") {
				//pass
			}
			else if(game.name == "Stage2") {
				CStageMgr stageMgr = (CStageMgr)openPopUpObject;
				stageMgr.openWebRank();
			}
		}
		else if(errorStatus == "ConnectFacebook")
		{
			if(game.name == "Stage1") {
				//pass
			}
			else if(game.name == "Stage2") {
				CSettingMgr settingMgr = (CSettingMgr)openPopUpObject;
				settingMgr.facebookReLogin();
			}
		}
		else if(errorStatus == "Logout")
		{
			CSettingMgr settingMgr = (CSettingMgr)openPopUpObject;
			if(game.name == "Stage1") {
				settingMgr.errorBtnlogoutClick(false);
			}
			else if(game.name == "Stage2") {
				settingMgr.errorBtnlogoutClick(true);
			}
		}
		else if(errorStatus == "GoogleLogout")
		{
			CSettingMgr settingMgr = (CSettingMgr)openPopUpObject;
			if(game.name == "Stage1") {
				settingMgr.googleErrorBtnlogoutClick(false);
			}
			else if(game.name == "Stage2") {
				settingMgr.googleErrorBtnlogoutClick(true);
			}
		}
		else if(errorStatus == "Member")
		{
			CSettingMgr settingMgr = (CSettingMgr)openPopUpObject;
			if(game.name == "Stage1") {
				settingMgr.memberOutCheckErrorBtn(false);
			}
			else if(game.name == "Stage2") {
				settingMgr.memberOutCheckErrorBtn(true);
			}
		}
		else if(errorStatus == "MemberOut")
		{
			CSettingMgr settingMgr = (CSettingMgr)openPopUpObject;
			settingMgr.errorBtn(true);
		}
		else if(openPopUpObject.GetType().Name == "CSettingMgr")
		{
			CSettingMgr settingMgr = (CSettingMgr)openPopUpObject;
			if(game.name == "Stage1") {
				settingMgr.errorBtn(false);
			}
			else if(game.name == "Stage2") {
				settingMgr.errorBtn(true);
			}
			
		}
		else if(openPopUpObject.GetType().Name == "CHeroBookMgr")
		{
				CHeroBookMgr heroBook = (CHeroBookMgr)openPopUpObject;
				
			if(game.name == "Stage1") {
				heroBook.errorBtn(false);
			}
			else if(game.name == "Stage2") {
				heroBook.errorBtn(true);
			}
		}
		else if(errorStatus == "BuyGold")
		{
			CGoldBeanMgr goldMgr = (CGoldBeanMgr)openPopUpObject;
			if(game.name == "Stage1") {
				goldMgr.errorBtnBuyGold(false);
			}
			else if(game.name == "Stage2") {
				goldMgr.errorBtnBuyGold(true);
			}
		}
		else if(openPopUpObject.GetType().Name == "CGoldBeanMgr")
		{
			CGoldBeanMgr goldMgr = (CGoldBeanMgr)openPopUpObject;
			if(game.name == "Stage1") {
				goldMgr.errorBtn(false);
			}
			else if(game.name == "Stage2") {
				goldMgr.errorBtn(true);
			}
		}
		else if(openPopUpObject.GetType().Name == "CBackMgr")
		{
			CBackMgr backMgr = (CBackMgr)openPopUpObject;
			if(game.name == "Stage1") {
				backMgr.errorBtn(false);
			}
			else if(game.name == "Stage2") {
				backMgr.errorBtn(true);
			}
		}
		else if(errorStatus == "StageHero")
		{
			Debug.Log (openPopUpObject.GetType().Name);
			if(game.name == "Stage1") {
			}
			else if(game.name == "Stage2") {
				GameObject.Find("View Mgr").SendMessage("ViewHeroBook");	
			}
			
			
		}
		else if(openPopUpObject.GetType().Name == "CWinPage")
		{
			CWinPage winPage = (CWinPage)openPopUpObject;
			winPage.errorBtn();
			
		}
		else if(openPopUpObject.GetType().Name == "CStageButton")
		{
			
		}
		else if(errorStatus == "LoadingError")
		{
			if(game.name == "Stage1") {
				Application.Quit();
			}
			else if(game.name == "Stage2") {
				openPopUpObject.SendMessage("ReDownload");
			}
		}
		else
		{
			// Fallback: Stage1 loads a scene chosen by UserInfo.status ("GOTOMAP" loads menuScene,
			// "PLAYAGAIN" loads StageScene) and then clears that status. Stage2 sets the status to
			// "HERO" and loads menuScene.
			if(game.name == "Stage1") {
				UserInfo userInfo = GameObject.Find("GameInfo").GetComponent<UserInfo>();
				if(userInfo.status == "GOTOMAP")
				{
					Application.LoadLevel("menuScene");
				}
				else if(userInfo.status == "PLAYAGAIN")
				{
					Application.LoadLevel("StageScene");
				}
				userInfo.status = string.Empty;
			}
			else if(game.name == "Stage2") {
				UserInfo userInfo = GameObject.Find("GameInfo").GetComponent<UserInfo>();
				userInfo.status ="HERO";
				Application.LoadLevel("menuScene");	
			}
		}
		openPopUpObject = null;
	}
	
	/// <summary>
	/// Returns without doing anything while another popup is open. The status decides which child
	/// groups stay active.
	/// </summary>
	public static void PopUp(string message, string status, MonoBehaviour open_pop_up_object){
		if(isOpenPopup)
		{
			return;
		}
		
		Debug.Log ("open_pop_up_object.name = "+open_pop_up_object.GetType().Name);
		openPopUpObject = open_pop_up_object;
		
		Object errorPage = Resources.Load("Common/Prefabs/Error");
		GameObject errorObj = (GameObject)Instantiate(errorPage, new Vector3(0,0,0), Quaternion.identity);
		errorObj.SendMessage("SetPage", message, SendMessageOptions.DontRequireReceiver);
		isOpenPopup = true;	
		errorStatus = status;
		
		if(status=="Default" | status == "UPGRADE" | status=="ERROR" | status=="MemberOut" | status == "USEEMAILUSER" | status == "CONNECTUSEEMAILUSER" | status == "ERRORMESSAGEOUR"){
			
			// GameObject.Find finds only active objects, so the three groups must be active in the
			// fresh prefab for these calls to reach them.
			GameObject.Find("memberOutObject").SetActive(false);
			GameObject.Find("Default").SetActive(true);
			GameObject.Find("Stage").SetActive(false);
			
		}
		else if(status=="Stage")
		{
			GameObject.Find("memberOutObject").SetActive(false);
			GameObject.Find("Default").SetActive(false);
			GameObject.Find("Stage").SetActive(true);
		}
		else if(status=="Member"){
			GameObject.Find("Default").SetActive(false);
			GameObject.Find("Stage").SetActive(true);
		}
		else if(status=="JewelryEvent"){
			GameObject.Find("memberOutObject").SetActive(false);
			GameObject.Find("Default").SetActive(true);
			GameObject.Find("Stage").SetActive(false);
		}
		else if(status=="StageHero"){
			GameObject.Find("memberOutObject").SetActive(false);
			GameObject.Find("Default").SetActive(false);
			GameObject.Find("Stage").SetActive(true);	
		}
		else if(status =="Review")
		{
			GameObject.Find("memberOutObject").SetActive(false);
			GameObject.Find("Default").SetActive(false);
			GameObject.Find("Stage").SetActive(true);	
		}
		else if(status=="FORESTMAP" | status=="RANK"| status == "ConnectFacebook"){
			GameObject.Find("memberOutObject").SetActive(false);
			GameObject.Find("Default").SetActive(false);
			GameObject.Find("Stage").SetActive(true);
		}
		else if(status=="Logout"){
			GameObject.Find("memberOutObject").SetActive(false);
			GameObject.Find("Default").SetActive(false);
			GameObject.Find("Stage").SetActive(true);	
		}
		else if(status=="GoogleLogout"){
			GameObject.Find("memberOutObject").SetActive(false);
			GameObject.Find("Default").SetActive(false);
			GameObject.Find("Stage").SetActive(true);	
		}
		else if(status=="BuyGold"){
			GameObject.Find("memberOutObject").SetActive(false);
			GameObject.Find("Default").SetActive(false);
			GameObject.Find("Stage").SetActive(true);	
		}
		else if(status=="LoadingError"){
			GameObject.Find("memberOutObject").SetActive(false);
			GameObject.Find("Default").SetActive(false);
			GameObject.Find("Stage").SetActive(true);	
		}
	}
}
