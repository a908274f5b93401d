using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class CMissionInfo : MonoBehaviour {
	protected Dictionary<string, object> missionInfoMap;
	
	// 미션 1 : 몬스터를 5마리 제거하라.(변종 몬스터를 제거하도록 한다. 총 갯수는 몬스터 갯수 밖에서 결정한다.)
	protected HashSet<string> mutationMonsterSet;
	public int missionMutationMonsterCount;
	public int mutationMonsterDieCount;
	protected CMonsterFactory monsterFactory;
	protected string isComplatedMission1;
	
	// 미션 6 : 랜덤한 동물을 구해라.(동물은 몬스터 생성되는 타이밍에 같이 생성되므로, 생성될 타이밍을 정하고, 총 등장할 동물 수를 정한다. 총 갯수는 몬스터 갯수 밖에서 결정한다.)
	protected HashSet<string> animalAppearNumSet;
	public int missionAnimalAppearCount;
	public int animalTouchCount;
	protected UnityEngine.Object animalPrefab;
	protected CPositionFactory positionFactory;
	protected string isComplatedMission6;
	
	
	// 미션 2 : 아군 유지 갯수만큼 배치하라.(이상 등장하면 Fail.)
	public int missionTreePeopleExcessCount;
	protected string isComplatedMission2;
	
	// 미션 3 : 아군 유지 갯수만큼 배치하라.(이하 등장하면 Fail.)
	public int missionTreePeopleUnderCount;
	protected string isComplatedMission3;
	
	// 미션 4 : 특정 유닛을 총 몇 개 이상 배치하라.
	public string missionSelectTreePeopleName;
	public int missionSelectTreePeopleBuildCount;
	public int selectTreePeopleBuildCount;
	protected string isComplatedMission4;
	public int buildTreePeopleCount;
	
	// 미션 5 : 아군 유닛을 2레벨(강화 2회) 이상으로 만들어라.(특정 유닛이 아닌 '아군'이므로 방심해서는 안 됨.)
	protected string isComplatedMission5;
	
	// 미션 7 : 나뭇잎 8개를 주워라.(Victory까지 도달해야만 체크되도록 한다.)
	public int missionLeaveCount;
	protected string isComplatedMission7;
	
	// 미션 8 : 영웅으로 몬스터 20마리를 잡아라.(Victory까지 도달해야만 체크되도록 한다.)
	public int missionHeroLastHitCount;
	public int heroLastHitCount;
	protected string isComplatedMission8;

	protected CTreePeopleFactory treePeopleFactory;
	protected CStageInfo stageInfo;

	// Use this for initialization
	void Awake () {
		// 몬스터 5마리 잡이.
		mutationMonsterSet = new HashSet<string>();
		// 동물 구출
		animalAppearNumSet = new HashSet<string>();
	}
	
	// Use this for initialization
	void Start () {
		GameObject gameModules = GameObject.Find("GameModules");
		monsterFactory = gameModules.GetComponent<CMonsterFactory>();
		positionFactory = gameModules.GetComponent<CPositionFactory>();
		treePeopleFactory = gameModules.GetComponent<CTreePeopleFactory>();
		stageInfo = GameObject.Find("GameStageInfo").GetComponent<CStageInfo>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Reads each mission entry from the stage map. Count fields arrive as strings and fall back to
	/// 0 when they don't parse. Missions 1 and 6 get defaults when their key is absent (5 monsters,
	/// or 3 rabbits), so their appearance sets are always filled. Missions 2, 3, 4, 5, 7 and 8 keep
	/// their previous field values when their key is absent.
	/// </summary>
	public void InitMissionInfo(Dictionary<string, object> mission_info_map, int total_monster_count) {
		int tryRet;
		bool tryRetFlg = false;
		// Keeps a reference, not a copy. MissionResult later writes completion flags back into
		// this same map.
		missionInfoMap = mission_info_map;
		Dictionary<string, object> missionMap;
		
		// Mission1
		if(mission_info_map.ContainsKey("1")) {
			missionMap = (Dictionary<string, object>)mission_info_map["1"];
			string mission1Count = (string)missionMap["count"];
			this.isComplatedMission1 = (string)missionMap["complated"];
			// Mission 1 reads "count" and "complated" with direct indexing, so an entry missing
			// either key throws.
			tryRetFlg = Int32.TryParse(mission1Count, out tryRet);
			this.missionMutationMonsterCount = tryRetFlg? tryRet : 0;
		} else {
			// 초기값
			this.missionMutationMonsterCount = 5;
			this.isComplatedMission1 = "False";
		}
		// Picks the monster spawn numbers that become mutation monsters, redrawing on duplicates
		// so the set ends with exactly missionMutationMonsterCount distinct numbers. Random.Range
		// with int bounds excludes the upper bound, so only 1 to total_monster_count - 1 can be
		// drawn, and the count is held to that many distinct values.
		this.missionMutationMonsterCount = Math.Min(this.missionMutationMonsterCount, total_monster_count - 1);
		for(int i = 0; i<this.missionMutationMonsterCount; i++) {
			int monsterNum = UnityEngine.Random.Range(1, total_monster_count);
			if(mutationMonsterSet.Contains(monsterNum.ToString())) {
				i--;
				continue;
			}
			mutationMonsterSet.Add(monsterNum.ToString());																		
		}
		
		
		// Mission2
		if(mission_info_map.ContainsKey("2")) {
			missionMap = (Dictionary<string, object>)mission_info_map["2"];
			string buildTreePeopleExcessCount = (string)missionMap["count"];
			this.isComplatedMission2 = (string)missionMap["complated"];
			tryRetFlg = Int32.TryParse(buildTreePeopleExcessCount, out tryRet);
			this.missionTreePeopleExcessCount = tryRetFlg? tryRet : 0;
		}
		
		// Mission3
		if(mission_info_map.ContainsKey("3")) {
			missionMap = (Dictionary<string, object>)mission_info_map["3"];
			string buildTreePeopleUnderCount = (string)missionMap["count"];
			this.isComplatedMission3 = (string)missionMap["complated"];
			tryRetFlg = Int32.TryParse(buildTreePeopleUnderCount, out tryRet);
			this.missionTreePeopleUnderCount = tryRetFlg? tryRet : 0;
		}
		
		// Mission4
		if(mission_info_map.ContainsKey("4")) {
			missionMap = (Dictionary<string, object>)mission_info_map["4"];
			this.isComplatedMission4 = (string)missionMap["complated"];
			string selectTreePeopleName = (string)missionMap["name"];
			this.missionSelectTreePeopleName = selectTreePeopleName;
			string selectTreePeopleBuildCount = (string)missionMap["count"];
			tryRetFlg = Int32.TryParse(selectTreePeopleBuildCount, out tryRet);
			this.missionSelectTreePeopleBuildCount = tryRetFlg? tryRet : 0;
		}
		
		// Mission5
		if(mission_info_map.ContainsKey("5")) {
			missionMap = (Dictionary<string, object>)mission_info_map["5"];
			this.isComplatedMission5 = (string)missionMap["complated"];
		}
		
		// Mission6
		if(mission_info_map.ContainsKey("6")) {
			missionMap = (Dictionary<string, object>)mission_info_map["6"];
			this.isComplatedMission6 = (string)missionMap["complated"];
			string animalName = (string)missionMap["name"];
			string missionAnimalAppearCount = (string)missionMap["count"];
			animalPrefab = Resources.Load(CCommonDefine.GetMissionAnimalPrefab(animalName));
			tryRetFlg = Int32.TryParse(missionAnimalAppearCount, out tryRet);
			this.missionAnimalAppearCount = tryRetFlg? tryRet : 0;
		} else {
			this.isComplatedMission6 = "False";
			string animalName = "Rabbit";
			int missionAnimalAppearCount = 3;
			animalPrefab = Resources.Load(CCommonDefine.GetMissionAnimalPrefab(animalName));
			this.missionAnimalAppearCount = missionAnimalAppearCount;
		}
		// Same distinct draw as mission 1, over the same 1 to total_monster_count - 1 range and
		// held to that many values. The two sets are drawn independently, so one spawn number can
		// be both a mutation monster and an animal timing.
		this.missionAnimalAppearCount = Math.Min(this.missionAnimalAppearCount, total_monster_count - 1);
		for(int i = 0; i<this.missionAnimalAppearCount; i++) {
			int monsterNum = UnityEngine.Random.Range(1, total_monster_count);
			if(animalAppearNumSet.Contains(monsterNum.ToString())) {
				i--;
				continue;
			}
			animalAppearNumSet.Add(monsterNum.ToString());																		
		}
		
		// Mission 7
		if(mission_info_map.ContainsKey("7")) {
			missionMap = (Dictionary<string, object>)mission_info_map["7"];
			this.isComplatedMission7 = (string)missionMap["complated"];
			string missionLeaveCount = (string)missionMap["count"];
			tryRetFlg = Int32.TryParse(missionLeaveCount, out tryRet);
			this.missionLeaveCount = tryRetFlg? tryRet : 0;
		}	
		
		// Mission 8
		if(mission_info_map.ContainsKey("8")) {
			missionMap = (Dictionary<string, object>)mission_info_map["8"];
			this.isComplatedMission8 = (string)missionMap["complated"];
			string missionHeroLastKillCount = (string)missionMap["count"];
			tryRetFlg = Int32.TryParse(missionHeroLastKillCount, out tryRet);
			this.missionHeroLastHitCount = tryRetFlg? tryRet : 0;
		}	
	}
	
	// 몬스터가 변종인지 아닌지 검사. -- mission 1
	public bool IsMutationMonster(int monster_num) {
		if(!mutationMonsterSet.Contains(monster_num.ToString())) {
			return false;
		}
		return true;
	}
	
	// 변종 몬스터가 죽으면.
	public void IncrementMutationMonsterDie() {
		mutationMonsterDieCount++;
	}

	public bool IsMutationMonsterAllDieMissionComplated() {
		// With a count of 0 (for example an unparseable "count"), this check is already true
		// before any kill.
		if(missionMutationMonsterCount <= mutationMonsterDieCount) {
			return true;
		}
		return false;
	}
	
	// 유닛이 빌드되면.
	public void IncrementTreePeopleBuildCount(string treepeople_name) {
		buildTreePeopleCount++;
		if(treepeople_name == missionSelectTreePeopleName) {
			selectTreePeopleBuildCount++;
		}
	}
	
	// Mission 2
	public bool IsExcessTreePeopleBuildMissionComplated() {
		if(missionTreePeopleExcessCount <= buildTreePeopleCount) {
			return true;
		}
		return false;
	}

	
	// Mission 3
	public bool IsUnderTreePeopleBuildMissionComplated() {
		// Passes while the build count stays at or under the limit. buildTreePeopleCount only ever
		// goes up, so once it passes the limit this stays false for the rest of the battle.
		if(missionTreePeopleUnderCount >= buildTreePeopleCount) {
			return true;
		}
		return false;
	}
	
	
	// Mission 4
	public bool IsSelectTreePeopleBuildMissionComplated() {
		if(missionSelectTreePeopleBuildCount <= selectTreePeopleBuildCount) {
			return true;
		}
		return false;
	}
	
	// Mission 5
	public bool IsAllTreePeopleLevelUpMissionComplated(int check_level) {
		// Every unit currently in the factory map must reach check_level. An empty map returns
		// true.
		Dictionary<string, GameObject> treepeoplesMap = treePeopleFactory.GetTreePeopleMap();
		foreach(KeyValuePair<string, GameObject> one in treepeoplesMap) {
			CTreePeople tp = one.Value.GetComponent<CTreePeople>();
			if(tp.level < check_level) {
				return false;
			}
		}
		return true;
	}


	// Mission 6
	// 동물이 등장할 타이밍인지 판단. 이펙트까지의 텀은 비슷해야 함.
	public bool IsAnimalAppearTimingNum(int monster_num) {
		if(!animalAppearNumSet.Contains(monster_num.ToString())) {
			return false;
		}
		return true;
	}
	
	// 동물 등장
	public void CreateMissionAnimal() {
		// The prefab can be null if the resource path for the animal name did not load. In that
		// case no animal appears, but the touch target stays the same.
		if(animalPrefab == null) {
			return;
		}
			
		GameObject missionAnimalSpotPosition = positionFactory.GetMissionAnimalSpotPosition("spot-1"); // 현재는 무조건 이 position밖에 없음.
		GameObject thisMissionAnimal = (GameObject)Instantiate(animalPrefab, missionAnimalSpotPosition.transform.position, Quaternion.identity);
		
		// 3초 후 사라진다.
		StartCoroutine("DestroyAnimal", thisMissionAnimal);
	}
	IEnumerator DestroyAnimal(GameObject animal) {
		yield return new WaitForSeconds (3);
		if(animal != null) {
			animal.SendMessage ("DoDestroy");
		}
	}
	
	// 버튼 클릭됨. - 누적 체크만 한다.
	public void IncrementMissionAnimalTouchCount() {
		animalTouchCount++;
	}
	
	public bool IsAnimalAllTouchMissionComplated() {
		if(missionAnimalAppearCount <= animalTouchCount) {
			return true;
		}
		return false;
	}
	
	
	// Mission 7
	// 승리 시 체크.
	public bool IsVictoryLeaveCountMissionComplated() {
		// Unlike the other checks, this one reads the leaf count from CStageInfo instead of a
		// counter kept here.
		if(stageInfo.leaveCount >= missionLeaveCount) {
			return true;
		}
		return false;
	}


	// Mission 8
	// 영웅으로 죽이게 되면 체크. (승리시에만 검사 처리한다.)
	public void IncrementHeroLastHitCount() {
		heroLastHitCount++;
	}
	public bool IsHeroLastHitMissionCompleted() {
		if(missionHeroLastHitCount <= heroLastHitCount) {
			return true;
		}
		return false;

	}
	
	
	public string GetMissionResult(bool result) {
		if(!result) {
			return "False";
		}
		return "True";
	}
	
	/// <summary>
	/// Writes a result only for missions still marked "False". A mission already "True" stays true
	/// even if this battle failed it, so results only ever get better. Boolean.Parse throws on any
	/// text other than True or False, ignoring case.
	/// </summary>
	public Dictionary<string, object> MissionResult() {
		bool missionResult = false;
		Dictionary<string, object> missionMap;
		
		// Mission 1
		if(missionInfoMap.ContainsKey("1")) {
			missionResult = this.IsMutationMonsterAllDieMissionComplated();
			missionMap = (Dictionary<string, object>)missionInfoMap["1"];
			if(!Boolean.Parse(missionMap["complated"].ToString())) {
				missionMap["complated"] = this.GetMissionResult(missionResult);
			}
			Debug.Log("==============> mission 1 : " + missionMap["complated"]);
		}
		
		// Mission 2
		if(missionInfoMap.ContainsKey("2")) {
			missionResult = this.IsExcessTreePeopleBuildMissionComplated();
			missionMap = (Dictionary<string, object>)missionInfoMap["2"];
			if(!Boolean.Parse(missionMap["complated"].ToString())) {
				missionMap["complated"] = this.GetMissionResult(missionResult);
			}
			Debug.Log("==============> mission 2 : " + missionMap["complated"]);
		}
		
		// Mission 3
		if(missionInfoMap.ContainsKey("3")) {
			missionResult = this.IsUnderTreePeopleBuildMissionComplated();
			missionMap = (Dictionary<string, object>)missionInfoMap["3"];
			if(!Boolean.Parse(missionMap["complated"].ToString())) {
				missionMap["complated"] = this.GetMissionResult(missionResult);
			}
			Debug.Log("==============> mission 3 : " + missionMap["complated"]);
		}
		
		// Mission 4
		if(missionInfoMap.ContainsKey("4")) {
			missionResult = this.IsSelectTreePeopleBuildMissionComplated();
			missionMap = (Dictionary<string, object>)missionInfoMap["4"];
			if(!Boolean.Parse(missionMap["complated"].ToString())) {
				missionMap["complated"] = this.GetMissionResult(missionResult);
			}
			Debug.Log("==============> mission 4 : " + missionMap["complated"]);
		}
		
		// Mission 5
		if(missionInfoMap.ContainsKey("5")) {
			// Mission 5 is always judged at level 2 here, whatever "count" the mission data holds.
			missionResult = this.IsAllTreePeopleLevelUpMissionComplated(2);
			missionMap = (Dictionary<string, object>)missionInfoMap["5"];
			if(!Boolean.Parse(missionMap["complated"].ToString())) {
				missionMap["complated"] = this.GetMissionResult(missionResult);
			}
			Debug.Log("==============> mission 5 : " + missionMap["complated"]);
		}
		
		// Mission 6
		if(missionInfoMap.ContainsKey("6")) {
			missionResult = this.IsAnimalAllTouchMissionComplated();
			missionMap = (Dictionary<string, object>)missionInfoMap["6"];
			if(!Boolean.Parse(missionMap["complated"].ToString())) {
				missionMap["complated"] = this.GetMissionResult(missionResult);
			}
			Debug.Log("==============> mission 6 : " + missionMap["complated"]);
		}
		
		// Mission 7
		if(missionInfoMap.ContainsKey("7")) {
			missionResult = this.IsVictoryLeaveCountMissionComplated();
			missionMap = (Dictionary<string, object>)missionInfoMap["7"];
			if(!Boolean.Parse(missionMap["complated"].ToString())) {
				missionMap["complated"] = this.GetMissionResult(missionResult);
			}
			Debug.Log("==============> mission 7 : " + missionMap["complated"]);
		}
		
		// Mission 8
		if(missionInfoMap.ContainsKey("8")) {
			missionResult = this.IsHeroLastHitMissionCompleted();
			missionMap = (Dictionary<string, object>)missionInfoMap["8"];
			if(!Boolean.Parse(missionMap["complated"].ToString())) {
				missionMap["complated"] = this.GetMissionResult(missionResult);
			}
			Debug.Log("==============> mission 8 : " + missionMap["complated"]);
		}
		
		// Returns the same map object passed to InitMissionInfo, now updated in place.
		return missionInfoMap;
	}
}
