using UnityEngine;

public class CInfinityFence : MonoBehaviour
{
    protected CStageInfo stageInfo;                             // 스테이지 정보
	protected CGameLevel gameLevel;								// 게임 레벨 정보

	// Use this for initialization
	void Start()
	{		
        stageInfo = GameObject.Find("GameStageInfo").GetComponent<CStageInfo>();

        GameObject gameModules = GameObject.Find("GameModules");
		gameLevel = gameModules.GetComponent<CGameLevel>();
	}
	
	// Update is called once per frame
	void Update()
	{

	}
	
	// 화면에 가족 경계에 있는 목숨 수 감소 
	public void FenceHit(int minus_lifecount)
	{
		CGameSetting.DoVibration();

		int lifeCount = stageInfo.lifeCount;
		
		// The life count is clamped at 0, so an oversized hit never leaves it negative.
		lifeCount -= minus_lifecount;
		if(lifeCount < 0) lifeCount = 0;
		
		stageInfo.lifeCount = lifeCount;
		
		// 목숨이 없을 경우 게임 종료 상태로 바꾼다.
		if(stageInfo.lifeCount <= 0)
		{
			// GameEnd is sent only once; later hits after the game has ended do nothing more.
			if(gameLevel.isGameEnd)
			{
				return;
			}
			
			gameLevel.SendMessage("GameEnd", false);
			return;
		}
	}
}
