using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// The battle controller on "GameModules". It creates the hero, opens the gate when the start
/// button is pressed (StartWave), then runs the waves of CWaveInfoLoader: each wave's presentation
/// is sent to the object tagged tag_name, its parts spawn their monster_list through
/// CMonsterFactory, and a part ends when all its monsters are gone (CheckNextWave). After the last
/// wave the game is won; CFence ends it lost. A win gives the episode's stars (beginner 3, expert 4,
/// master 5).
/// </summary>
public class CGameLevel : MonoBehaviour {

	public bool isGameEnd = false;				// 게임이 끝났으면 true

	public int waveId;							// 현재 웨이브
	public int waveCount;						// 전체 웨이브 수
	public int totalPartMonsterCount;			// 현재 웨이브 파트의 몬스터 수(소환 몬스터 포함)

	protected CStageInfo stageInfo;
	protected CWaveInfoLoader waveInfoLoader;
	protected CMonsterFactory monsterFactory;
	protected CMissionInfo missionInfo;
	protected GameObject startButton;
	protected GameObject stopPopup;

	protected bool isPause = false;
	protected bool skipWaveDelay = false;
	protected int monsterNum = 0;				// 나온 몬스터 수, 몬스터 아이디
	protected int deadMonsterCount = 0;

	void Start () {
		stageInfo = GameObject.Find("GameStageInfo").GetComponent<CStageInfo>();
		waveInfoLoader = GameObject.Find("GameDatas").GetComponent<CWaveInfoLoader>();
		missionInfo = GameObject.Find("GameDatas").GetComponent<CMissionInfo>();
		monsterFactory = GetComponent<CMonsterFactory>();
		startButton = GameObject.Find("Anchor-StartButton");

		waveCount = waveInfoLoader.waveCount;
		// 이 스테이지 난이도의 미션: 변종 몬스터와 동물이 나올 차례를 정한다
		if(stageInfo.userInfo != null && !stageInfo.isInfinityMode) {
			missionInfo.InitMissionInfo(CMissionMgr.getMissionDic(stageInfo.stageId, stageInfo.stageLevel, true), waveInfoLoader.totalAppearMonsterCount);
		}
		waveId = 0;
		CStageInfo.isGameStated = false;
		Time.timeScale = 1;

		GetComponent<CHeroFactory>().CreateHero();
		StartCoroutine(CreateSkillButtons());
		GameObject.Find("GameStageInfo").SendMessage("StartTutorial", SendMessageOptions.DontRequireReceiver);
	}

	// 영웅의 Start(stageInfo 설정)가 끝난 다음 프레임에 스킬 버튼을 만든다
	IEnumerator CreateSkillButtons()
	{
		yield return null;
		GetComponent<CHeroFactory>().GetHeroObject().GetComponent<CHero>().CreateSkillButtons();
	}

	// 시작 버튼: 게이트를 열고, 이미 시작했으면 다음 웨이브를 바로 시작
	public void StartWave()
	{
		if(CStageInfo.isGameStated) {
			NextWaveStart();
			return;
		}
		CStageInfo.isGameStated = true;
		startButton.SendMessage("SetStartButtonEnable", false);
		Instantiate(Resources.Load(CCommonDefine.GATE_START_PREFAB_PATH), new Vector3(0, 0, 0), Quaternion.identity);
	}

	// 게이트가 열리면 웨이브 시작
	public void GateOpenComplate()
	{
		CBabyTree babyTree = (CBabyTree)FindObjectOfType(typeof(CBabyTree));
		if(babyTree != null) {
			babyTree.StartGameBabyTalk();
		}
		StartCoroutine(RunWaves());
	}

	// 다음 웨이브 대기 시간을 건너뛴다
	public void NextWaveStart()
	{
		skipWaveDelay = true;
	}

	IEnumerator RunWaves()
	{
		for(waveId = 1; waveId <= waveCount; waveId++) {
			CWaveInfo waveInfo = waveInfoLoader.waveMap[waveId.ToString()];
			skipWaveDelay = false;

			if(waveInfo.IsWavePresentation()) {
				yield return new WaitForSeconds(waveInfo.showTime);
				GameObject.FindGameObjectWithTag(waveInfo.tagName).SendMessage(waveInfo.methodName);
			}
			if(!string.IsNullOrEmpty(waveInfo.popupName)) {
				GameObject.Find("GameStageInfo").SendMessage("OpenTutorialDescriptionPopup", waveInfo.popupName);
			}

			foreach(object part in waveInfo.partList) {
				Dictionary<string, object> partDic = (Dictionary<string, object>)part;
				List<object> monsterList = (List<object>)partDic["monster_list"];
				totalPartMonsterCount = monsterList.Count;
				yield return new WaitForSeconds(float.Parse(partDic["part_delay_time"].ToString()));

				foreach(object monster in monsterList) {
					Dictionary<string, object> monsterDic = (Dictionary<string, object>)monster;
					yield return new WaitForSeconds(float.Parse(monsterDic["appear_delay_time"].ToString()));
					CreateMonster(monsterDic["monster_name"].ToString(), monsterDic["path_num"].ToString());
				}
				while(totalPartMonsterCount > 0) {
					yield return null;
				}
			}

			// 다음 웨이브까지 대기, 이 웨이브 중에 부른 NextWaveStart로도 건너뛴다
			float waitEnd = Time.time + waveInfo.nextDelayTime;
			while(waveId < waveCount && Time.time < waitEnd && !skipWaveDelay) {
				yield return null;
			}
		}
		waveId = waveCount;
		GameEnd(true);
	}

	void CreateMonster(string monster_name, string path_num)
	{
		monsterNum++;
		Vector3[] path = iTweenPath.GetPath("path" + path_num);
		monsterFactory.CreateMonster("monster-" + monsterNum, monster_name, path[0], path_num, missionInfo.IsMutationMonster(monsterNum));
		if(missionInfo.IsAnimalAppearTimingNum(monsterNum)) {
			missionInfo.CreateMissionAnimal();
		}
	}

	// 몬스터가 사라질 때마다 호출, dead_type은 Fence, Hero, TreePeople
	public void CheckNextWave(string dead_type)
	{
		totalPartMonsterCount--;
		if(dead_type != "Fence") {
			deadMonsterCount++;
		}
	}

	// 일시정지, 다시 부르면 계속
	public void PauseGame()
	{
		if(isGameEnd) {
			return;
		}
		isPause = !isPause;
		if(isPause) {
			Time.timeScale = 0;
			stopPopup = (GameObject)Instantiate(Resources.Load(CCommonDefine.STOP_PREFAB_PATH), new Vector3(0, 0, 0), Quaternion.identity);
			stopPopup.transform.parent = GameObject.Find("UI Root").transform;
		}
		else {
			Time.timeScale = 1;
			if(stopPopup != null) {
				Destroy(stopPopup);
			}
		}
	}

	// 게임 중 앱이 백그라운드로 갔을 때
	public void returnHomeToGame()
	{
		if(!isPause) {
			PauseGame();
		}
	}

	// 결과 화면 바로 보기(테스트용)
	public void DirectGameResult(bool is_win)
	{
		GameEnd(is_win);
	}

	// "GameEnd" message: the game is over, won or lost.
	public void GameEnd(bool is_win)
	{
		if(isGameEnd) {
			return;
		}
		isGameEnd = true;
		StopAllCoroutines();

		// 무한 모드는 끝 게이트가 점수를 보내고 결과 화면을 연다 (CGateAnimation)
		if(stageInfo.isInfinityMode) {
			Instantiate(Resources.Load(CCommonDefine.GATE_END_PREFAB_PATH), new Vector3(0, 0, 0), Quaternion.identity);
			return;
		}

		UserInfo userInfo = GameObject.Find("GameInfo").GetComponent<UserInfo>();
		string stage_id = stageInfo.stageId;
		// 이번 전투의 미션 결과를 남긴다
		userInfo.setStageMissionLevel(stage_id, stageInfo.stageLevel, missionInfo.MissionResult());
		int userStar = userInfo.getStageGrade(stage_id);
		int get_star = userStar;
		if(is_win) {
			get_star = stageInfo.stageLevel == CCommonDefine.STAGELEVEL_TYPE_MASTER ? 5 : stageInfo.stageLevel == CCommonDefine.STAGELEVEL_TYPE_EXPERT ? 4 : 3;
		}
		float defeatPercent = monsterNum == 0 ? 0f : (float)deadMonsterCount / monsterNum;
		int rewardBean = (int)userInfo.getResultGold(stageInfo.stageLevel, userStar, get_star, is_win, defeatPercent);
		bool isAutoGameUser = CAutoGamePolice.IsAutoGameUser(stage_id + "-" + stageInfo.stageLevel);

		GameObject result = (GameObject)Instantiate(Resources.Load(CCommonDefine.RESULT_PREFAB_PATH + (is_win ? "Win" : "Lose")), new Vector3(0, 0, 0), Quaternion.identity);
		result.transform.parent = GameObject.Find("UI Root").transform;
		if(is_win) {
			result.GetComponent<CResultWinMgr>().setWinPage(stageInfo.stageLevel, stageInfo.gameLevel, rewardBean, stage_id, get_star, isAutoGameUser);
		}
		else {
			result.GetComponent<CResultLoseMgr>().setLosePage(rewardBean, stage_id, get_star, isAutoGameUser);
		}
	}
}
