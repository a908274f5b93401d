/*
 * Implements the pause menu actions: restart the stage, resume play, or return to the map. Restart
 * and return-to-map each send a design event through GA.API before loading another scene. Start
 * removes the map button on stage "0".
 */
using UnityEngine;

public class CStop : MonoBehaviour {

	protected CGameLevel gameLevel;

	// Use this for initialization
	void Start () {
		gameLevel = GameObject.Find("GameModules").GetComponent<CGameLevel>();
		UserInfo userInfo = GameObject.Find("GameInfo").GetComponent<UserInfo>();
		Debug.Log (userInfo.getStageId());
		
		if (userInfo.getStageId() == "0")
		{
			Destroy(GameObject.Find ("GoToMap"));
		}
	}

	// Update is called once per frame
	void Update () {
	}

	public void Restart()
	{
		Debug.Log("restart");

		UserInfo userInfo = GameObject.Find("GameInfo").GetComponent<UserInfo>();
		// The event suffix depends on the stage grade. For example, stage id "3" with grade 2
		// sends "STAGE3 <level> <game level> RESTART".
		if (userInfo.getStageGrade(userInfo.getStageId()) < 5)
		{
			GA.API.Design.NewEvent("STAGE" + userInfo.getStageId() + " " + userInfo.getStageLevel() + " " + userInfo.getGameLevel() + " RESTART");
		}
		else
		{
			GA.API.Design.NewEvent("STAGE" + userInfo.getStageId() + " " + userInfo.getStageLevel() + " " + userInfo.getGameLevel() + " SECOND RESTART");
		}

		Application.LoadLevel("StageScene");
	}
	
	public void Resume()
	{
		Debug.Log("resume");
		// Destroy takes effect at the end of the frame, so the PauseGame call below still runs.
		Destroy(gameObject);
		
		// 게임 재시작
		gameLevel.PauseGame();
	}
	
	public void GoToMap()
	{
		Debug.Log("gotomap");

		// GetString returns an empty string for a missing key. Only a stored "True" therefore
		// shows the navigation alert instead of leaving for the menu scene.
		if (PlayerPrefs.GetString("NaviBonus") == "True")
		{
			Instantiate(Resources.Load("Menu/Prefabs/StageNavigationAlert"));
		}
		else
		{
			UserInfo userInfo = GameObject.Find("GameInfo").GetComponent<UserInfo>();
			GA.API.Design.NewEvent("STAGE" + userInfo.getStageId() + " " + userInfo.getStageLevel() + " " + userInfo.getGameLevel() + " GOTOMAP");

			Application.LoadLevel("menuScene");
		}
	}
	
}
