/*
 * Hides the child StartButton when the current stage's name is stage0, unless the PlayerPrefs
 * entry keyed by the user id reads "True". Other code can show or hide the button through
 * SetStartButtonEnable.
 */
using UnityEngine;

public class CGameStartButton : MonoBehaviour {

	protected Transform startButton;
	protected GameObject gameStageInfo;
	protected CStageInfo stageInfo;

	// Use this for initialization
	void Awake () {
		gameStageInfo = GameObject.Find("GameStageInfo");
		stageInfo = gameStageInfo.GetComponent<CStageInfo>();
		startButton = this.transform.FindChild("StartButton");
	}

	void Start () {
		// The stored flag is compared as text, and a missing key reads as "False".
		string tutorial_mode = PlayerPrefs.GetString(CStageInfo.userId, "False");

		if (tutorial_mode == "True") {
			return;
		}

		if (stageInfo.stageName == "stage0") {
			SetStartButtonEnable(false);
		}
	}

	public void SetStartButtonEnable(bool is_enable) {
		startButton.gameObject.SetActive(is_enable);
	}

	// Update is called once per frame
	void Update () {
	
	}
}
