/*
 * Drives the infinite-mode results screen: setResultPage fills its six labels, rankingUpPageInfo
 * caches both schools' ranking data, and the button handlers reload the stage, return to the menu
 * in infinite mode, or swap this screen for a ranking-up page built from the cached data.
 * rankingUpPageInfo has to run before goRankingUp or backButton, because those only read the
 * cached fields.
 */
using UnityEngine;

public class CinfiniteResultMgr : MonoBehaviour {

	public UILabel scoreLabel;
	public UILabel waveLabel;
	public UILabel rewardLabel;
	public UILabel schoolRankingLabel;
	public UILabel schoolPointLabel;
	public UILabel contributionLabel;

	public GameObject	highScoreObject;

	/// <summary>
	/// Set only by rankingUpPageInfo and read when the ranking-up page is built.
	/// </summary>
	public string mySchoolRanking;
	public string mySchoolName;
	public string mySchoolPoint;
	
	public string otherSchoolRanking;
	public string otherSchoolName;
	public string otherSchoolPoint;

	public GameObject	buttonRankingUP;
	public GameObject	buttonRankingDown;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void setResultPage(string score, string wave, string reward, string schoolRanking, string schoolPoint, string contribution){
		scoreLabel.text = score;
		waveLabel.text = wave;
		rewardLabel.text = reward;
		schoolRankingLabel.text = schoolRanking;
		schoolPointLabel.text = schoolPoint;
		contributionLabel.text = contribution;
	}
	/// <summary>
	/// Only stores the values and leaves the labels untouched; they are stored as ranking, name,
	/// point, while setRankingUpPage later receives them as name, ranking, point.
	/// </summary>
	public void rankingUpPageInfo(string my_school_ranking, string my_school_name, string my_school_point, string other_school_ranking, string other_school_name, string other_school_point){
		mySchoolRanking = my_school_ranking;
		mySchoolName = my_school_name;
		mySchoolPoint = my_school_point;

		otherSchoolRanking = other_school_ranking;
		otherSchoolName = other_school_name;
		otherSchoolPoint = other_school_point;
	}
	public void reStartGame() {
		// Game load
		Application.LoadLevel("StageScene");
	}

	public void goInfiniteGuide() {
		// GameInfo must exist in the scene, otherwise Find returns null and GetComponent throws;
		// the status is written before LoadLevel so it is already set when MenuScene loads.
		UserInfo userInfo = GameObject.Find("GameInfo").GetComponent<UserInfo>();
		userInfo.status = "INFINITEMODE";
		Application.LoadLevel("MenuScene");
	}
	public void goRankingUp() {
		GameObject cameraObject = GameObject.Find("Camera");
		Object rankingUpPrefab = Resources.Load(MJCommonDefine.RANKINGUP_RESULT_PREFAB_PATH);
		GameObject resultObj = Instantiate(rankingUpPrefab, cameraObject.transform.position, Quaternion.identity) as GameObject;
		// Parenting keeps the world transform, so the local scale is reset to 1 afterwards.
		resultObj.transform.parent = cameraObject.transform;
		resultObj.transform.localScale = new Vector3(1,1,1);

		CRankingUpMgr rankingUpMgr = resultObj.GetComponent<CRankingUpMgr>();
		rankingUpMgr.setRankingUpPage(mySchoolName, mySchoolRanking, mySchoolPoint, otherSchoolName, otherSchoolRanking, otherSchoolPoint);

		// The cached fields have already been handed to the new page, so this screen can be
		// removed.
		Destroy(this.gameObject);
	}

	public void backButton() {

		Debug.Log("backButton");
		// Takes the same steps as goRankingUp when an object named RankingUp is present, and the
		// same steps as goInfiniteGuide otherwise.
		if(GameObject.Find("RankingUp") != null) {
			GameObject cameraObject = GameObject.Find("Camera");
			Object rankingUpPrefab = Resources.Load(MJCommonDefine.RANKINGUP_RESULT_PREFAB_PATH);
			GameObject resultObj = Instantiate(rankingUpPrefab, cameraObject.transform.position, Quaternion.identity) as GameObject;
			resultObj.transform.parent = cameraObject.transform;
			resultObj.transform.localScale = new Vector3(1,1,1);
			
			CRankingUpMgr rankingUpMgr = resultObj.GetComponent<CRankingUpMgr>();
			rankingUpMgr.setRankingUpPage(mySchoolName, mySchoolRanking, mySchoolPoint, otherSchoolName, otherSchoolRanking, otherSchoolPoint);
			
			Destroy(this.gameObject);
		}
		else {
			UserInfo userInfo = GameObject.Find("GameInfo").GetComponent<UserInfo>();
			userInfo.status = "INFINITEMODE";
			Application.LoadLevel("MenuScene");	
		}
	}
}
