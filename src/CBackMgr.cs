/*
 * Handles the hardware back key (Escape) and app pause or resume for the whole game. Each Escape
 * press walks a fixed chain of scene lookups and acts on the first open popup or screen it finds.
 * Topmost popups are checked before the screens beneath them. After any branch it hides the dim
 * overlay and unloads unused assets. Quit prompts go through CErrorPage.PopUp with this component
 * as owner, and CErrorPage.ClosePage calls back into errorBtn with the player's choice.
 */
using UnityEngine;
using System.Text;
using System.Security.Cryptography;
public class CBackMgr : MonoBehaviour {
	
	/// <summary>
	/// Cached on first use, in OnApplicationPause or in the gameplay Escape branch, so the scene
	/// lookup runs only while it is still null.
	/// </summary>
	protected CGameLevel gameLevel;
	/// <summary>
	/// Cached the first time a "Stop(Clone)" panel is found during gameplay, then reused by later
	/// Escape presses.
	/// </summary>
	protected CStop stop;
	
	// Use this for initialization
	void Start () {
		
	}
	
	void OnApplicationPause(bool pauseStatus)
	{
		Debug.Log("OnApplicationPause");
		// pauseStatus false means the app is coming back to the foreground.
		if(!pauseStatus)
		{
			// While the "FACEBOOK" preference is "true", one resume only resets it to "false" and
			// skips accessUser. Later resumes call accessUser as usual.
			if(PlayerPrefs.GetString("FACEBOOK") == "true")
			{
				PlayerPrefs.SetString("FACEBOOK", "false");
				PlayerPrefs.Save();
			}
			else
			{
				UserInfo userinfo = GameObject.Find("GameInfo").GetComponent<UserInfo>();
				userinfo.accessUser();
			}
		}
		else
		{
			// Going to the background during gameplay calls returnHomeToGame, but not while a
			// ranking-up, win or lose result screen is showing.
			if(GameObject.Find("GameModules") != null && GameObject.Find("RankingUpResult(Clone)") == null) {
				if(gameLevel == null) {
					gameLevel = GameObject.Find("GameModules").GetComponent<CGameLevel>();
				}
				
				
				if(GameObject.Find("ResultLose(Clone)") == null & GameObject.Find("ResultWin(Clone)") == null)
				{
					gameLevel.returnHomeToGame();
					
				}

			}
		}
	}
	
	// Update is called once per frame
	void Update () {
		// The first matching branch wins, so order decides priority. For example, an
		// "Error(Clone)" popup over "World Map" is closed instead of opening the quit prompt.
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			
			if(GameObject.Find("Error(Clone)") != null)
			{
				// The flag is cleared here because destroying the popup directly skips ClosePage,
				// and CErrorPage.PopUp refuses to open while the flag is set.
				CErrorPage.isOpenPopup = false;
				Destroy(GameObject.Find("Error(Clone)"));
			}
			else if(GameObject.Find("JewelryError(Clone)") != null)
			{
			}
			else if(GameObject.Find("Credit(Clone)") != null)
			{
				Destroy(GameObject.Find("Credit(Clone)"));
			}
			else if(GameObject.Find("Partner(Clone)") != null)
			{
				Destroy(GameObject.Find("Partner(Clone)"));
			}
			else if(GameObject.Find("MakeNickName(Clone)") != null)
			{
				Destroy(GameObject.Find("MakeNickName(Clone)"));
				
				if(GameObject.Find("titileMgr") != null) {
					titleMgr title = GameObject.Find("titileMgr").GetComponent<titleMgr>();
					title.cancelMakeNickName();
				}
				
				
			}
			else if(GameObject.Find("Log in") != null)
			{
				GameObject.Find("Log in").SetActive(false);
			}
			else if(GameObject.Find("Sign in") != null)
			{
				GameObject.Find("Sign in").SetActive(false);
			}
			else if(GameObject.Find("Intro") != null)
			{
				Debug.Log("Intro");
				// Status "Stage" shows the two-button layout. With this component as owner,
				// ClosePage ends in errorBtn, and "Stage2" quits.
				CErrorPage.PopUp(Localization.Get("error_quit"),"Stage",this);
			}
			else if(GameObject.Find("GoldBean Shop") != null)
			{
				GameObject.Find("View Mgr").SendMessage("ViewBack");
			}
			else if(GameObject.Find("Jewelry(Clone)") != null)
			{
				GameObject.Find("Jewelry(Clone)").SendMessage("closeJewelry");
			}
			else if(GameObject.Find("GoldBean(Clone)") != null)
			{
				GameObject.Find("GoldBean(Clone)").SendMessage("closeGoldBean");
			}
			else if(GameObject.Find("Hero Book") != null)
			{
				GameObject.Find("View Mgr").SendMessage("ViewWorldMap");
			}
			else if(GameObject.Find("SetPref(Clone)") != null)
			{
				GameObject.Find("View Mgr").SendMessage("ViewWorldMap");
				Destroy(GameObject.Find("SetPref(Clone)"));
			}
			else if(GameObject.Find("StageNavigationAlert(Clone)") != null)
			{
				Debug.Log("StageNavigationAlert");
				GameObject.Find("StageNavigationAlert(Clone)").SendMessage("Close");
			}
			else if(GameObject.Find("Stage Guide") != null)
			{
				Debug.Log("Stage Guide");
				GameObject.Find("Stage Guide").SendMessage("closeStageGuide");
			}
			else if(GameObject.Find("Certificate(Clone)") != null)
			{
				Destroy(GameObject.Find("Certificate(Clone)"));
				
				if(GameObject.Find("titileMgr") != null) {
					titleMgr title = GameObject.Find("titileMgr").GetComponent<titleMgr>();
					title.getHomeInfoLoad();
				}
				
				if(GameObject.Find("View Mgr") != null) {
					GameObject.Find("View Mgr").SendMessage("ViewWorldMap");
				}
			}
			else if(GameObject.Find("HeroPopup(Clone)") != null)
			{
				Debug.Log("HeroPopup");
				GameObject.Find("HeroPopup(Clone)").SendMessage("clickNo");

			}
			else if(GameObject.Find("StageNavigation(Clone)") != null)
			{
				Debug.Log("StageNavigation");
				GameObject.Find("StageNavigation(Clone)").SendMessage("Close");
			}
			else if(GameObject.Find("StageList(Clone)") != null)
			{
				GameObject.Find("View Mgr").SendMessage("ViewWorldMap");
				Destroy(GameObject.Find("StageList(Clone)"));
			}
			else if(GameObject.Find("Jewelry(Clone)") != null)
			{
				GameObject.Find("View Mgr").SendMessage("ViewWorldMap");
				Destroy(GameObject.Find("Jewelry(Clone)"));
			}
			else if(GameObject.Find("GoldBean(Clone)") != null)
			{
				GameObject.Find("View Mgr").SendMessage("ViewWorldMap");
				Destroy(GameObject.Find("GoldBean(Clone)"));
			}
			else if(GameObject.Find("HeroBookPref(Clone)") != null)
			{
				GameObject.Find("View Mgr").SendMessage("ViewWorldMap");
				Destroy(GameObject.Find("HeroBookPref(Clone)"));
			}
			else if(GameObject.Find("M_Alarm(Clone)") != null) {
				Destroy(GameObject.Find("M_Alarm(Clone)"));
			}
			else if(GameObject.Find("M_Event(Clone)") != null) {
				Destroy(GameObject.Find("M_Event(Clone)"));
			}
			else if(GameObject.Find("M_Forest(Clone)") != null) {
				Destroy(GameObject.Find("M_Forest(Clone)"));
			}
			else if(GameObject.Find("M_Letter(Clone)") != null) {
				Destroy(GameObject.Find("M_Letter(Clone)"));
			}
			else if(GameObject.Find("MessageList(Clone)") != null) {
				GameObject.Find("View Mgr").SendMessage("ViewWorldMap");
				Destroy(GameObject.Find("MessageList(Clone)"));
			}
			else if(GameObject.Find("World Map") != null) {
				Debug.Log("World Map");
				CErrorPage.PopUp(Localization.Get("error_quit"),"Stage",this);
			}
			else if(GameObject.Find("InfiniteResult(Clone)") != null) {
				Debug.Log("InfiniteResult");
				CinfiniteResultMgr mgr = GameObject.Find("InfiniteResult(Clone)").GetComponent<CinfiniteResultMgr>();
				mgr.backButton();
			}
			else if(GameObject.Find("RankingUpResult(Clone)") != null) {
				Debug.Log("RankingUpResult");
				CRankingUpMgr mgr = GameObject.Find("RankingUpResult(Clone)").GetComponent<CRankingUpMgr>();
				mgr.backButton();
			}
			else if(GameObject.FindGameObjectWithTag("Result") != null) {
				Debug.Log("result");
			}
			else if(GameObject.Find("BirthPref(Clone)") != null) {
				Debug.Log("Birth");
			}
			else if(GameObject.Find("GameModules") != null) {
				
				if(gameLevel == null) {
					gameLevel = GameObject.Find("GameModules").GetComponent<CGameLevel>();
				}
				
				// The Stop component is looked up only while none is cached and a Stop panel
				// exists.
				if(stop == null & GameObject.Find("Stop(Clone)") != null) {
					stop = GameObject.Find("Stop(Clone)").GetComponent<CStop>();
				}
				
				
				// In gameplay, when no win or lose result is open, back either pauses the game or,
				// if a Stop panel is already up, resumes through it.
				if(GameObject.Find("ResultLose(Clone)") == null & GameObject.Find("ResultWin(Clone)") == null)
				{
					
					
					if(GameObject.Find ("Stop(Clone)") == null) {
						gameLevel.PauseGame();
					}
					else {
						stop.Resume();
					}
				}
			}
			else if(GameObject.Find("RankingUpCongratulation(Clone)") != null) {
				Destroy(GameObject.Find("RankingUpCongratulation(Clone)"));
			}
			else if(GameObject.Find("schoolQuestionAlert(Clone)") != null) {
				Destroy(GameObject.Find("schoolQuestionAlert(Clone)"));
			}
			else if(GameObject.Find("SchoolConfirmReward(Clone)") != null) {
				CSchoolAlert schoolAlert = GameObject.Find("SchoolConfirmReward(Clone)").GetComponent<CSchoolAlert>();
				schoolAlert.rewardConfirm();
				
			}
			else if(GameObject.Find("SchoolConfirmAlert(Clone)") != null) {
				CSchoolAlert schoolAlert = GameObject.Find("SchoolConfirmAlert(Clone)").GetComponent<CSchoolAlert>();
				schoolAlert.ReSelect();
				
			}
			else if(GameObject.Find("SchoolNotAlert(Clone)") != null) {
				Destroy(GameObject.Find("SchoolNotAlert(Clone)"));
				
				CSchoolListMgr listMgr = GameObject.Find("SchoolSelectList(Clone)").GetComponent<CSchoolListMgr>();
				listMgr.reselect();
			}
			else if(GameObject.Find("SchoolSelectList(Clone)") != null) {
				Debug.Log("SchoolSelectList");
				CSchoolListMgr schoolMgr = GameObject.Find("SchoolSelectList(Clone)").GetComponent<CSchoolListMgr>();
				schoolMgr.closeMessageList();
			}
			else if(GameObject.Find("InfiniteModeGuide(Clone)") != null) {
				Destroy(GameObject.Find("InfiniteModeGuide(Clone)"));
				
				ViewMgr viewMgr = GameObject.Find("View Mgr").GetComponent<ViewMgr>();
				viewMgr.ViewWorldMap();
			}
		
			// Runs after whichever branch matched. GameObject.Find sees only active objects, so
			// this hides the overlay only when it is currently shown.
			if(GameObject.Find("Black - Popup"))
			{
				GameObject.Find("Black - Popup").SetActive(false);
			}
			
			// Called on every Escape press, whether or not any branch matched.
			Resources.UnloadUnusedAssets();
			Debug.Log("UnloadUnusedAssets");
		}
	}
	/// <summary>
	/// Callback from CErrorPage.ClosePage. true quits the application, and false leaves it running
	/// with the prompt closed.
	/// </summary>
	public void errorBtn(bool value)
	{
		if(value)
		{
			Application.Quit();
		}
		else
		{
			
		}
	}
}
