/*
 * Shows a congratulation card for a school ranking change and destroys itself five seconds after
 * setPage fills it.
 */
using UnityEngine;

public class CRankingUpCongratulation : MonoBehaviour {

	public UILabel schoolNameLabel;
	public UILabel schoolRankingLabel;
	public UILabel schoolScoreLabel;
	public UILabel schoolPastRankinLabel;
	public UILabel messageLabel;

	void Start () {
	
	}

	void Update () {
	
	}

	public void setPage(string school_name, string school_ranking, string school_score, string school_past_ranking, string user_name) {
		schoolNameLabel.text = school_name;
		schoolRankingLabel.text = school_ranking;
		schoolScoreLabel.text = school_score;
		schoolPastRankinLabel.text = school_past_ranking;
		// [ffE400]...[-] is NGUI colour markup that highlights the user name.
		messageLabel.text = "이게 다 [ffE400]" + user_name + "[-]대원 덕분이에요!";
		Invoke("closeCongratulation", 5f);
	}

	void closeCongratulation() {
		Destroy(this.gameObject);
	}
}
