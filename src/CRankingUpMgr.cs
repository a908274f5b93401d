/*
 * Fills and drives the ranking-up screen comparing the player's school with another. Its buttons
 * restart the stage, open an event page, or return to the menu in infinite mode.
 */
using UnityEngine;

public class CRankingUpMgr : MonoBehaviour {

	// 내학교
	public UILabel mySchoolNameLabel;
	public UILabel mySchoolRankingLabel;
	public UILabel mySchoolScoreLabel;

	// 상대학교
	public UILabel otherSchoolNameLabel;
	public UILabel otherSchoolRankingLabel;
	public UILabel otherSchoolScoreLabel;

	void Start () {
	
	}

	void Update () {
	
	}

	public void reStartGame() {
		Application.LoadLevel("StageScene");
	}

	public void goInfiniteGuide() {
		UserInfo userInfo = GameObject.Find("GameInfo").GetComponent<UserInfo>();
		// This and backButton both set status to INFINITEMODE before loading MenuScene.
		userInfo.status = "INFINITEMODE";
		Application.LoadLevel("MenuScene");
	}

	public void boast() {
		Application.OpenURL ("https://game-server.example/index.php/event/kakaotalkinfinite");
	}

	public void setRankingUpPage(string my_school_name, string my_school_ranking, string my_school_score, string other_school_name, string other_school_ranking, string other_school_score) {
		mySchoolNameLabel.text = my_school_name;
		// Values arrive as strings, and a non-integer throws. "#,#" groups thousands: 1234567
		// shows as 1,234,567, while 0 shows as an empty string.
		mySchoolRankingLabel.text = int.Parse(my_school_ranking).ToString("#,#");
		mySchoolScoreLabel.text = int.Parse(my_school_score).ToString("#,#");
		otherSchoolNameLabel.text = other_school_name;
		otherSchoolRankingLabel.text = int.Parse(other_school_ranking).ToString("#,#");
		otherSchoolScoreLabel.text = int.Parse(other_school_score).ToString("#,#");
	}

	public void backButton() {
		UserInfo userInfo = GameObject.Find("GameInfo").GetComponent<UserInfo>();
		userInfo.status = "INFINITEMODE";
		Application.LoadLevel("MenuScene");
	}
}
