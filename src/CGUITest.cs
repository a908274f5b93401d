/*
 * Draws a row of on-screen buttons laid out for 1280x720 and scaled to the current screen. The
 * buttons change the time scale, force a win or loss, remove the main camera's audio listener,
 * kill every monster, or start the next wave. Stage info and game level are found by object name
 * in Start, while user info is optional.
 */
using UnityEngine;

public class CGUITest : MonoBehaviour {
	protected CStageInfo stageInfo;
	protected CGameLevel gameLevel;
	protected UserInfo userInfo;
	
	// Screen Fit GUI
	float orgScreenWidth = 1280.0f;
	float orgScreenHeight = 720.0f;
	Vector3 scale = Vector2.zero;
	Matrix4x4 svMat = Matrix4x4.identity;	
	
	protected int speed = 1;
	
	// Use this for initialization
	void Start () {
		stageInfo = GameObject.Find("GameStageInfo").GetComponent<CStageInfo>();
		gameLevel = GameObject.Find("GameModules").GetComponent<CGameLevel>();
		
		GameObject gameInfo = GameObject.Find("GameInfo");
		if (gameInfo != null) {
			userInfo = gameInfo.GetComponent<UserInfo>();
		}
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void OnGUI()
	{
		// The panel is drawn when no user info is found or when the user id matches one of the two
		// listed ids; any other user sees nothing.
		if (userInfo != null && userInfo.getUserId() != "28" && userInfo.getUserId() != "124")
			return;

		// Example: on a 1920x1080 screen the scale is 1.5 on both axes, so the button placed at x
		// 35 is drawn at 52.5 pixels.
		scale.x = Screen.width/orgScreenWidth;
		scale.y = Screen.height/orgScreenHeight;
		scale.z = 1;

		// The previous GUI matrix is saved here and restored at the end, so other OnGUI code is
		// not drawn with this scale.
		svMat = GUI.matrix;
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);
		GUI.skin.button.fontSize = 21;
		
		if(GUI.Button(new Rect( 35, 70, 50, 50), "x1")) {
			Time.timeScale = 1.0F;
		}
		if(GUI.Button(new Rect( 95, 70, 50, 50), "x4")) {
			Time.timeScale = 4.0F;
		}
		if(GUI.Button(new Rect( 155, 70, 50, 50), "x8")) {
			Time.timeScale = 8.0F;
		}
		if(GUI.Button(new Rect( 215, 70, 60, 50), "Win")) {
			gameLevel.DirectGameResult(true);
		}
		if(GUI.Button(new Rect( 285, 70, 70, 50), "Lose")) {
			gameLevel.DirectGameResult(false);
		}
		if(GUI.Button(new Rect(365 , 70, 70, 50), "Off")) {
			Destroy(GameObject.Find("MainCamera").GetComponent<AudioListener>());
		}
		if(GUI.Button(new Rect(445 , 70, 70, 50), "Kill")) {
			AllKill();
		}
		if(GUI.Button(new Rect(525 , 70, 70, 50), "Next")) {
			// Monsters are killed before the game level object is told by message to start the
			// next wave.
			AllKill();

            gameLevel.SendMessage("NextWaveStart");
        }

		GUI.matrix = svMat;
	}
	
	public void AllKill() {
		// Each object tagged Monster receives HitMonster with its own newly built attack info, all
		// with the same values.
		GameObject[] clones = GameObject.FindGameObjectsWithTag("Monster");
		foreach (GameObject clone in clones) {
			clone.SendMessage("HitMonster", new CAttackInfo(1.2f, 4000f, "Single", 
				0f, "Direct", 10.0f, 0.6f, 0f, "Default", "SmallExplosion2", 
				string.Empty, 0.0f, 0f, 0f, 0f, 0f, 0f, 0f, 0, 0f, CCommonDefine.TARGET_TYPE_HERO));
		}
	}
}
