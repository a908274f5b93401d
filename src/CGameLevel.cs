using UnityEngine;

/// <summary>
/// The battle controller on "GameModules": runs the waves of the stage, counts the monsters of the
/// current wave part, pauses and ends the game. Only what other scripts reach is here so far.
/// </summary>
public class CGameLevel : MonoBehaviour {

	public bool isGameEnd = false;				// 게임이 끝났으면 true

	public int waveId;							// 현재 웨이브
	public int waveCount;						// 전체 웨이브 수
	public int totalPartMonsterCount;			// 현재 웨이브 파트의 몬스터 수(소환 몬스터 포함)

	// 첫 웨이브 시작
	public void StartWave()
	{
	}

	// 몬스터가 사라질 때마다 호출, dead_type은 Fence, Hero, TreePeople
	public void CheckNextWave(string dead_type)
	{
	}

	// 일시정지, 다시 부르면 계속
	public void PauseGame()
	{
	}

	// 게임 중 앱이 백그라운드로 갔을 때
	public void returnHomeToGame()
	{
	}

	// 결과 화면 바로 보기(테스트용)
	public void DirectGameResult(bool is_win)
	{
	}

	// "GameEnd" message: the game is over, won or lost.
	public void GameEnd(bool is_win)
	{
		isGameEnd = true;
	}
}
