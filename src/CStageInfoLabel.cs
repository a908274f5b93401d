/*
 * Drives the stage HUD. Each frame it copies lives, resources, wave progress and either jewels or
 * score from CStageInfo and CGameLevel into NGUI UILabel texts. Start finds every object by name
 * and, depending on isInfinityMode, either hides the jewel display and uses the score label or
 * does the reverse.
 */
using UnityEngine;


public class CStageInfoLabel : MonoBehaviour {

	protected CStageInfo stageInfo;
	protected CGameLevel gameLevel;
	
	protected UILabel lblLife;
	protected UILabel lblLeaves;
	protected UILabel lblWave;
	protected UILabel lblJewelOrScore;

	// Use this for initialization
	void Start ()
	{
		// Relies on CStageInfo.Awake having already set isInfinityMode, which Unity guarantees by
		// running Awake before any Start.
		stageInfo = GameObject.Find("GameStageInfo").GetComponent<CStageInfo>();
		gameLevel = GameObject.Find("GameModules").GetComponent<CGameLevel>();
		
		lblLife = GameObject.Find("LifeLabel").GetComponent<UILabel>();
		lblLeaves = GameObject.Find("LeavesLabel").GetComponent<UILabel>();
		lblWave = GameObject.Find("WaveLabel").GetComponent<UILabel>();
		
		if (stageInfo.isInfinityMode)
		{
			GameObject.Find("JewelLabel").SetActive(false);
			GameObject.Find("jewerly").SetActive(false);
			lblJewelOrScore = GameObject.Find("ScoreLabel").GetComponent<UILabel>();
		}
		else
		{
			GameObject.Find("ScoreLabel").gameObject.SetActive(false);
			GameObject.Find("score").SetActive(false);
			lblJewelOrScore = GameObject.Find("JewelLabel").GetComponent<UILabel>();
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		// 1000단위 숫자 표시
		string leaves;
		// The "#,#" format turns zero into an empty string, so zero is written as "0" explicitly.
		// For example, 1234 becomes "1,234".
		if (stageInfo.leaveCount != 0) {
			leaves = stageInfo.leaveCount.ToString("#,#");	
		} else {
			leaves = "0";
		}
		
		string life = stageInfo.lifeCount.ToString();
		string wave = gameLevel.waveId.ToString();
		string wave_all = gameLevel.waveCount.ToString();
		string wave_label = string.Empty;
		
		// Infinity mode shows only the current wave. Otherwise, e.g. wave 3 of 10 shows "3/10".
		if (stageInfo.isInfinityMode)
		{
			wave_label = wave;
		}
		else
		{
			wave_label = wave + "/" + wave_all;
		}
		
		string jewelry = stageInfo.jewelCount.ToString();

		lblLife.text = life;
		lblLeaves.text = leaves;
		lblWave.text = wave_label;

		if (stageInfo.isInfinityMode)
		{
			// Same zero handling as resources, since a score of 0 formatted with "#,#" would be
			// empty.
			if (stageInfo.scoreCount <= 0)
			{
				lblJewelOrScore.text = stageInfo.scoreCount.ToString();
			}
			else
			{
				lblJewelOrScore.text = stageInfo.scoreCount.ToString("#,#");
			}
		}
		else
		{
			lblJewelOrScore.text = jewelry;
		}
	}
}
