/*
 * Builds the win result screen. setWinPage picks the tree, step marker and buttons for the stage
 * level, shows the reward and difficulty text, applies the optional bonus and reports the win to
 * UserInfo; PlayResult then plays the sound and reveals it. Stage id "0" takes its own path
 * through setWinPage and buttonClicked.
 */
using UnityEngine;

public class CResultWinMgr : MonoBehaviour {

	public GameObject resultObject;
	public GameObject ep1Tree;
	public GameObject ep2Tree;
	public GameObject ep3Tree;
	public GameObject stepFrame;
	public GameObject step1;
	public GameObject step2;
	public GameObject step3;

	public GameObject rewardFrame;
	public UILabel rewardLabel;
	public UILabel rewardGameLevelLabel;
	public GameObject rewardTutorialFrame;
	public UILabel rewardTutorialLabel;

	public GameObject ep1ep2Btn;
	public GameObject ep3Btn;
	public GameObject nextForestBtn;
	public GameObject Bonus;
	public UILabel BonusReward;
	
	protected Object BirthPref;
	protected string stageId;
	protected UserInfo userInfo;

	
	/// <summary>
	/// Caching the prefab and userInfo in Awake makes them ready before setWinPage can be called.
	/// </summary>
	void Awake () {
		BirthPref = Resources.Load("Menu/Prefabs/BirthPref");
		userInfo = GameObject.Find("GameInfo").GetComponent<UserInfo>();
		}
	// Use this for initialization
	void Start () {
				if (PlayerPrefs.GetString ("NaviBonus") == "True") {						
						Bonus.SetActive (true);
				}
	}
	// Update is called once per frame
	void Update () {
	
	}
	
	public void setWinPage(string stageLevel, string gameLevel, int rewardBean, string stage_id, int get_star, bool isAutoGameUser) {
		stageId = stage_id;
				
		// Stage "0" forces master level and a fixed reward of 200 shown in the tutorial frame. It
		// also sets status to CERTIFICATION and stores a per-user GAMEINTROTUTORIAL flag.
		if ( stageId == "0" ) {
			stageLevel = "master";
			rewardBean = 200;
			rewardFrame.SetActive(false);
			rewardTutorialFrame.SetActive(true);
			stepFrame.SetActive(false);
			rewardTutorialLabel.text = rewardBean.ToString();
			
			userInfo.status = "CERTIFICATION";
			PlayerPrefs.SetString("GAMEINTROTUTORIAL" + userInfo.getUserId(), "START");
			PlayerPrefs.Save();
		}
		else
		{
			stepFrame.SetActive(true);
			step1.SetActive(false);
			step2.SetActive(false);
			step3.SetActive(false);
			rewardTutorialFrame.SetActive(false);
			rewardFrame.SetActive(true);
			rewardLabel.text = rewardBean.ToString ();
		}
		// Trees and buttons are all reset before one set is enabled. Master hides the next-forest
		// button and shows the ep3 button; an unknown level leaves only the next-forest button.
		ep1Tree.SetActive (false);
		ep2Tree.SetActive (false);
		ep3Tree.SetActive (false);
		nextForestBtn.SetActive (true);
		ep1ep2Btn.SetActive (false);
		ep3Btn.SetActive (false);
		if (stageLevel == "beginner") {
			ep1Tree.SetActive (true);
			step1.SetActive (true);
			ep1ep2Btn.SetActive(true);
		} else if (stageLevel == "expert") {
			ep2Tree.SetActive (true);
			step2.SetActive (true);
			ep1ep2Btn.SetActive(true);
		} else if (stageLevel == "master") {
			ep3Tree.SetActive (true);
			step3.SetActive (true);
			nextForestBtn.SetActive(false);
			ep3Btn.SetActive(true);
		}
		
		
		// The multiplier text is display only; rewardBean is not scaled here.
		if (gameLevel=="easy") {
			rewardGameLevelLabel.text = Localization.Get("menu_stageguide_easy") + " x1.0";
		} else if (gameLevel=="normal") {
			rewardGameLevelLabel.text = Localization.Get("menu_stageguide_normal") + " x1.3";
		} else if (gameLevel=="hard") {
			rewardGameLevelLabel.text = Localization.Get("menu_stageguide_hard") + " x1.5";
		}

		if (PlayerPrefs.GetString ("NaviBonus") == "True") {
						
						// Same 5% bonus as on a loss: 200 reports 210 and shows 10.
						BonusReward.text = ((int)(rewardBean  * 0.05f)).ToString();
						rewardBean = (int)(rewardBean * 1.05);
				}
		
		userInfo.updateGameResult(this, stage_id, get_star, rewardBean, stage_id, true, userInfo.getStageLevel(), isAutoGameUser);
	}
	
	public void PlayResult(){
		string setting = PlayerPrefs.GetString(MJCommonDefine.SETTING_SOUND_ON_OFF, "false");
		
		if(!bool.Parse(setting))
		{
			AudioSource audiosource = gameObject.AddComponent<AudioSource> ();
			audiosource.clip =  Resources.Load(MJCommonDefine.SOUND_GAME_WIN) as AudioClip;
			audiosource.Play ();
		}
		
		resultObject.SetActive (true);
	}
	public void GoToMap ()
	{
		Application.LoadLevel("menuScene");
		userInfo.status = string.Empty;
	}
	
	public void buttonClicked ()
	{
		
		Debug.Log ("확인");
		
		Application.LoadLevel("StageAfterScene");
		Debug.Log ("userInfo.getStageId () = " + userInfo.getStageId ());
		// The tree count grows for every stage except "0". When signed in, stage "0" unlocks only
		// the first achievement, and other stages run the remaining achievement calls.
		if (userInfo.getStageId() != "0") {
			userInfo.addTreeCount ();
		}
		
		if ( CGameManager.Instance.Authenticated )
		{
			if (userInfo.getStageId() == "0") {
				CGooglePlayGame.Instance.Achievement1 ();//구글플레이스토어 업적 1 - 첫 업적, 첫 나무
			}else {
				CGooglePlayGame.Instance.Achievement ();//구글플레이스토어 업적 1 - 첫 업적, 첫 나무
				CGooglePlayGame.Instance.AchievementStageClear ();//구글플레이스토어 업적 2 - 완벽한 산림해설사
				CGooglePlayGame.Instance.AchievementTreeKing ();//구글플레이스토어 업적 3 - 행복나무 숲의 백 송이 장미
				CGooglePlayGame.Instance.AchievementNationKing ();//구글플레이스토어 업적 4 - 메가 행복나무를 가꾸는 힘홤
				CGooglePlayGame.Instance.AchievementSchool ();//구글플레이스토어 업적 6 - 기나긴 우승컵 가뭄
				CGooglePlayGame.Instance.AchievementGoldSeed ();//구글플레이스토어 업적 8 - 금씨앗을 찾아서
			}
		}
	}
	
	public void NextEpisode(){
		// Logs an analytics event built from stage id, stage level and game level, e.g. "STAGE12
		// expert hard NextEpisode", then returns to the menu with status STAGE.
		GA.API.Design.NewEvent("STAGE" + userInfo.getStageId() + " " + userInfo.getStageLevel() + " " + userInfo.getGameLevel() + " NextEpisode");
		
		userInfo.status = "STAGE";
		Application.LoadLevel("menuScene");
	}
}
