/*
 * Builds the lose result screen. setLosePage shows the current hero, applies the optional bonus
 * and reports the result to UserInfo; PlayResult later plays the sound and reveals the screen. The
 * NaviBonus preference drives both the badge in Start and the extra reward.
 */
using UnityEngine;

public class CResultLoseMgr : MonoBehaviour {

	public GameObject resultObject;

	public GameObject heroManko;
	public GameObject heroRedWood;
	public GameObject heroSomi;
	public GameObject heroMorae;
	public GameObject heroNimbu;
	public GameObject heroBrireVel;
	public GameObject Bonus;

	public UILabel BonusReward;

	public UILabel rewardLabel;

	protected UserInfo userInfo;
	
	
	/// <summary>
	/// Caching userInfo in Awake lets setLosePage run right after instantiation, before Start.
	/// </summary>
	void Awake () {
		userInfo = GameObject.Find("GameInfo").GetComponent<UserInfo>();
	}

	void Start () {
		if (PlayerPrefs.GetString ("NaviBonus") == "True")
        {
            Bonus.SetActive (true);
        }
	}

	void Update () {
	
	}
	
	public void setLosePage(int rewardBean, string stage_id, int get_star, bool isAutoGameUser) {


		// The label shows the base reward; the bonus is added only to the reported amount.
		rewardLabel.text = rewardBean.ToString ();


		heroManko.SetActive (false);
		heroRedWood.SetActive (false);
		heroSomi.SetActive (false);
		heroNimbu.SetActive (false);
		heroMorae.SetActive (false);
		heroBrireVel.SetActive (false);

		// All heroes are hidden first, so only the one matching heroName shows; an unknown name
		// shows none.
		if (userInfo.getStageHeroInfo ().heroName == "RedWood") {
			heroRedWood.SetActive (true);
		} else if (userInfo.getStageHeroInfo ().heroName == "Somi") {
			heroSomi.SetActive (true);
		} else if (userInfo.getStageHeroInfo ().heroName == "Manko") {
			heroManko.SetActive (true);
		}
		else if (userInfo.getStageHeroInfo().heroName == "Morae") {
			heroMorae.SetActive(true);
		}
		else if (userInfo.getStageHeroInfo().heroName == "Nimbu") {
			heroNimbu.SetActive(true);
		}
		else if (userInfo.getStageHeroInfo ().heroName == "BrireVel") {
			heroBrireVel.SetActive (true);
		}

		if (PlayerPrefs.GetString ("NaviBonus") == "True") {

			// The bonus is 5%, both values truncated: rewardBean 100 shows 5 and reports 105.
			BonusReward.text = ((int)(rewardBean * 0.05f)).ToString ();
			rewardBean = (int)(rewardBean * 1.05);
		}

		userInfo.updateGameResult (this, stage_id, get_star, rewardBean, stage_id, false, userInfo.getStageLevel(), isAutoGameUser);
	}

	public void PlayResult(){
		string setting = PlayerPrefs.GetString(MJCommonDefine.SETTING_SOUND_ON_OFF, "false");
		
		// Sound plays only when the stored setting parses as false; bool.Parse throws on any other
		// text than true or false.
		if(!bool.Parse(setting))
		{
			AudioSource audiosource = gameObject.AddComponent<AudioSource> ();
			audiosource.clip =  Resources.Load(MJCommonDefine.SOUND_GAME_LOSE) as AudioClip;
			audiosource.Play ();
		}
		
		resultObject.SetActive (true);
	}

	public void GoToMap ()
	{
		Application.LoadLevel("menuScene");
		userInfo.status = string.Empty;
	}
	public void PlayAgain ()
	{
		// Clearing the flag means the replay's result shows no bonus.
		PlayerPrefs.SetString ("NaviBonus", "False");
		Application.LoadLevel("StageScene");
	}
	public void GoToHero()
	{
		userInfo.status = "HERO";
		Application.LoadLevel("menuScene");
	}
}
