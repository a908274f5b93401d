/*
 * Builds the stage's map positions from a per-stage JSON resource and keeps them in id-keyed
 * dictionaries that other components look up. Awake creates the empty maps, finds the GameObjects
 * and GameModules scene objects and loads the position prefabs. Start then finds the stage info
 * and runs LoadPositionInfo, so the getters only return loaded positions after Start.
 * LoadPositionInfo walks six position lists in a fixed order, instantiates one prefab per entry,
 * parents it under GameObjects and stores it under an id built from its 1-based index. Outside
 * infinity mode it then places one baby tree and one fence.
 */
using UnityEngine;
using System;
using System.Collections;				// ArrayList 선언 위함.
using System.Collections.Generic;		// List를 쓰기 위함.
using CMiniJSON;

/// <summary>
///  공격 포지션, 타워가 건설될 자리를 로딩한다. 
/// </summary>
public class CPositionFactory : MonoBehaviour {
	/// <summary>
	/// Keys are "hero-" plus the 1-based index of the entry in hero_positions, e.g. the third entry
	/// is stored as "hero-3".
	/// </summary>
	public Dictionary<string, GameObject> heroPositionsMap;
	/// <summary>
	/// Keys are the bare 1-based index as text ("1", "2", ...), the same strings used to register
	/// each position with the cancel notification center.
	/// </summary>
	public Dictionary<string, GameObject> treePeoplePositionsMap;
	
	/// <summary>
	/// Keys are "empty-" plus the 1-based index in empty_positions.
	/// </summary>
	protected Dictionary<string, GameObject> emptyPositionsMap;
	/// <summary>
	/// Keys are "spot-" plus the 1-based index in mission_animal_spot_positions.
	/// </summary>
	protected Dictionary<string, GameObject> missionAnimalSpotPositionsMap;
	/// <summary>
	/// Siren spots are stored here under "spot-N", the same prefix as mission animal spots, but in
	/// a separate map so the two sets of keys do not collide.
	/// </summary>
	protected Dictionary<string, GameObject> sirenSpotPositionsMap;
	protected Dictionary<string, GameObject> monsterBuffSpotPositionMap;

	/// <summary>
	/// Parent transform for the positions created in LoadPositionInfo; found by name in Awake.
	/// </summary>
	protected GameObject gameObjects;
	protected GameObject gameModules;
	/// <summary>
	/// Taken from the GameModules object; if GameModules is not in the scene, Find returns null and
	/// the GetComponent call in Awake throws.
	/// </summary>
	protected CCancelNotificationCenter notificationCenter;

	// 트리피플 자리 프리팹
	protected UnityEngine.Object treePeoplePositionPrefab;
	// 영웅 자리 프리팹
	protected UnityEngine.Object heroPositionPrefab;
	// 빈터 자리 프리팹
	protected UnityEngine.Object emptyPositionPrefab;

	/// <summary>
	/// All position prefabs are loaded once in Awake, before LoadPositionInfo needs them.
	/// </summary>
	protected UnityEngine.Object missionAnimalSpotPositionPrefab;
	protected UnityEngine.Object sirenSpotPositionPrefab;
	protected UnityEngine.Object monsterBuffSpotPositionPrefab;
	/// <summary>
	/// Unlike the position prefabs, these two are loaded inside LoadPositionInfo because their
	/// paths depend on the sponsor and stage names, and they are left unloaded in infinity mode.
	/// </summary>
	protected UnityEngine.Object babyTreePrefab;
	protected UnityEngine.Object fencePrefab;
	
	// 스테이지 정보
	protected CStageInfo stageInfo;
	
	void Awake() {		
		heroPositionsMap		= new Dictionary<string, GameObject>();
		treePeoplePositionsMap	= new Dictionary<string, GameObject>();
		emptyPositionsMap		= new Dictionary<string, GameObject>();
		missionAnimalSpotPositionsMap = new Dictionary<string, GameObject>();
		sirenSpotPositionsMap	= new Dictionary<string, GameObject>();
		monsterBuffSpotPositionMap = new Dictionary<string, GameObject>();
		
		gameObjects				= GameObject.Find("GameObjects");
		gameModules 			= GameObject.Find("GameModules");
		notificationCenter		= gameModules.GetComponent<CCancelNotificationCenter>();
		
		treePeoplePositionPrefab	= Resources.Load(CCommonDefine.TREEPEOPLE_POSITION_PREFAB_PATH);
		heroPositionPrefab			= Resources.Load(CCommonDefine.HERO_POSITION_PREFAB_PATH);
		emptyPositionPrefab			= Resources.Load(CCommonDefine.EMPTY_POSITION_PREFAB_PATH);
		missionAnimalSpotPositionPrefab	= Resources.Load(CCommonDefine.MISSION_ANIMAL_SPOT_POSITION_PREFAB_PATH);
		sirenSpotPositionPrefab	= Resources.Load(CCommonDefine.SIREN_SPOT_POSITION_PREFAB_PATH);
		monsterBuffSpotPositionPrefab	= Resources.Load(CCommonDefine.MONSTER_BUFF_SPOT_POSITION_PREFAB_PATH);
	}
	
	
	// Use this for initialization
	void Start () {
		// 게임 스테이지 정보 참조
		stageInfo = GameObject.Find("GameStageInfo").GetComponent<CStageInfo>();
		// Runs in Start because stageInfo must be found first; scripts that read these maps during
		// their own Awake still see them empty.
		LoadPositionInfo();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	// 주어진 ID의 트리피플 위치를 가져온다.
	public GameObject GetTreePeoplePosition(string position_id) {
		// The dictionary indexer throws KeyNotFoundException for an unknown id instead of
		// returning null; tree-people ids have no prefix, so the second position is "2".
		return treePeoplePositionsMap[position_id];
	}
	
	// 주어진 ID의 히어로 위치를 가져온다.
	public GameObject GetHeroPosition(string position_id) {
		// Expects the prefixed id, e.g. "hero-1"; an unknown id throws KeyNotFoundException.
		return heroPositionsMap[position_id];
	}

	// 주어진 ID의 빈터 위치를 가져온다.
	public GameObject GetEmptyPosition(string position_id) {
		return emptyPositionsMap[position_id];
	}

	public GameObject GetMissionAnimalSpotPosition(string position_id) {
		return missionAnimalSpotPositionsMap[position_id];
	}
	
	/// <summary>
	/// Counts only mission animal spots, i.e. the number of entries in
	/// mission_animal_spot_positions once loading has passed that section.
	/// </summary>
	public int GetMissionAnimalAppearPositionCount() {
		return missionAnimalSpotPositionsMap.Count;
	}
	
	public GameObject GetSirenSpotPosition(string position_id) {
		return sirenSpotPositionsMap[position_id];
	}

	/// <summary>
	/// Returns false as soon as a list value or a list entry is null, leaving everything created by
	/// earlier sections in the scene and in the maps. A second call would throw ArgumentException
	/// from Dictionary.Add on the first repeated key.
	/// </summary>
	public bool LoadPositionInfo() {
		// Only carries the latest TryParse result between steps; it is never returned.
		bool success = false;
		// 생성해야할 모든 포지션 정보
		string stage_positions_info_file_path = CCommonDefine.GetStagePositionsInfoFilePath(stageInfo.stageName, stageInfo.stageLevel);
		Debug.Log("position info filepath : " + stage_positions_info_file_path);
		
		// Resources.Load returns null when the file is absent, and reading textFile.text then
		// throws NullReferenceException.
		TextAsset textFile		= (TextAsset)Resources.Load(stage_positions_info_file_path, typeof(TextAsset));
		string textJSON			= textFile.text;
		// The root must be a JSON object; each position list is expected to be an array of objects
		// that have "x" and "y" fields.
		Dictionary<string, object> jsonDecode = (Dictionary<string, object>)Json.Deserialize(textJSON);
		
		/*********트리피플 위치 생성 및 위치 정보 등록 시작**********/
		List<System.Object> treePeoplePositionList = (List<System.Object>)jsonDecode["treepeople_positions"];
		// Only an explicit JSON null reaches this check; a missing key makes the indexer above
		// throw KeyNotFoundException instead.
		if(treePeoplePositionList == null) {
			return false;
		}
		// Indices start at 1 and restart for every section, so ids repeat across sections and are
		// kept apart by prefixes and separate maps.
		int positionIndex = 1;
		foreach(System.Object positionInfo in treePeoplePositionList) {
			Dictionary<string, object> jsonDecodePositionInfo = (Dictionary<string, object>)positionInfo;
			if(jsonDecodePositionInfo == null) { return false; }
			
			float x, y;
			// A field that fails to parse becomes 0, e.g. "x": "abc" places the position at x = 0
			// rather than failing the load.
			success = float.TryParse(jsonDecodePositionInfo["x"].ToString(), out x);
			x = success ? x : 0;
			success = float.TryParse(jsonDecodePositionInfo["y"].ToString(), out y);
			y = success ? y : 0;
			
			// Every position is created at z = -2, while the baby tree and fence below use z = 0.
			GameObject treePeoplePosition = (GameObject) GameObject.Instantiate(treePeoplePositionPrefab, new UnityEngine.Vector3(x, y, -2), Quaternion.identity);
			// Tree-people positions are registered with the cancel notification center under the
			// bare index string before being parented and initialised.
			notificationCenter.RegisteCancelNotification(positionIndex.ToString(), treePeoplePosition);
			treePeoplePosition.transform.parent = gameObjects.transform;
			// The position's InitPosition handler receives the same id string that is used as the
			// map key.
			treePeoplePosition.SendMessage("InitPosition", positionIndex.ToString());
			treePeoplePositionsMap.Add(positionIndex.ToString(), treePeoplePosition);
			
			positionIndex += 1;
		}
		/*********트리피플 위치 생성 및 위치 정보 등록 끝**********/
		
		/*********영웅타워 위치 생성 및 위치 정보 등록 시작**********/
		List<System.Object> heroPositionList = (List<System.Object>)jsonDecode["hero_positions"];		
		if(heroPositionList == null) {
			return false;
		}
		// Reset so that hero ids start again at "hero-1".
		positionIndex = 1;
		foreach(System.Object positionInfo in heroPositionList) {
			Dictionary<string, object> jsonDecodePositionInfo = (Dictionary<string, object>)positionInfo;
			if(jsonDecodePositionInfo == null) { return false; }
			
			float x, y;
			success = float.TryParse(jsonDecodePositionInfo["x"].ToString(), out x);
			x = success ? x : 0;
			success = float.TryParse(jsonDecodePositionInfo["y"].ToString(), out y);
			y = success ? y : 0;
			GameObject heroPosition = (GameObject) GameObject.Instantiate(heroPositionPrefab, new UnityEngine.Vector3(x, y, -2), Quaternion.identity);
			/* 포지션을 생성하면 그 포지션에서 hero_TowerBase란 스프라이트를 생성하는데 이 스프라이트를 CancelNotificationCenter에 등록해야 한다. 그러므로 포지션을 만들어도 notificationCenter에 등록하지 않고 포지션은 이름만 붙여서 클릭할때 처리할 수 있도록 하고 실제 클릭은 hero_TowerBase를 하게 한다. */
			string position_id = "hero-" + positionIndex.ToString();
			heroPosition.transform.parent = gameObjects.transform;
			// Hero positions receive their prefixed id, e.g. "hero-1", rather than the bare index.
			heroPosition.SendMessage("InitPosition", position_id);
			heroPositionsMap.Add(position_id, heroPosition);
			
			positionIndex += 1;
		}
		/*********영웅타워 위치 생성 및 위치 정보 등록 끝**********/
		
		/*********빈터 위치 생성 및 위치 정보 등록 시작**********/
		List<System.Object> emptyPositionList = (List<System.Object>)jsonDecode["empty_positions"];		
		if(emptyPositionList == null) {
			return false;
		}
		positionIndex = 1;
		foreach(System.Object positionInfo in emptyPositionList) {
			Dictionary<string, object> jsonDecodePositionInfo = (Dictionary<string, object>)positionInfo;
			if(jsonDecodePositionInfo == null) { return false; }
			
			float x, y;
			success = float.TryParse(jsonDecodePositionInfo["x"].ToString(), out x);
			x = success ? x : 0;
			success = float.TryParse(jsonDecodePositionInfo["y"].ToString(), out y);
			y = success ? y : 0;
			GameObject emptyPosition = (GameObject) GameObject.Instantiate(emptyPositionPrefab, new UnityEngine.Vector3(x, y, -2), Quaternion.identity);
			string position_id = "empty-" + positionIndex.ToString();
			emptyPosition.transform.parent = gameObjects.transform;
			// Empty positions get no InitPosition message and no notification registration; they
			// are only parented and stored.
			emptyPositionsMap.Add(position_id, emptyPosition);

			positionIndex += 1;
		}
		/*********빈터 위치 생성 및 위치 정보 등록 끝**********/
		
		
		/*********미션용 동물(미션동물 또는 토템컷동물) 위치 생성 시작**********/
		List<System.Object> missionAnimalSpotPositionList = (List<System.Object>)jsonDecode["mission_animal_spot_positions"];		
		if(missionAnimalSpotPositionList == null) {
			return false;
		}
		positionIndex = 1;
		foreach(System.Object positionInfo in missionAnimalSpotPositionList) {
			Dictionary<string, object> jsonDecodePositionInfo = (Dictionary<string, object>)positionInfo;
			if(jsonDecodePositionInfo == null) { return false; }
			
			float x, y;
			success = float.TryParse(jsonDecodePositionInfo["x"].ToString(), out x);
			x = success ? x : 0;
			success = float.TryParse(jsonDecodePositionInfo["y"].ToString(), out y);
			y = success ? y : 0;
			GameObject missionAnimalPosition = (GameObject) GameObject.Instantiate(missionAnimalSpotPositionPrefab, new UnityEngine.Vector3(x, y, -2), Quaternion.identity);
			string position_id = "spot-" + positionIndex.ToString();
			missionAnimalPosition.transform.parent = gameObjects.transform;
			// Like empty positions, mission animal spots are only parented and stored.
			missionAnimalSpotPositionsMap.Add(position_id, missionAnimalPosition);
			
			positionIndex += 1;
		}
		/*********미션용 동물(미션동물 또는 토템컷동물) 위치 생성 끝**********/
		
		
		/*********특수 몬스터 사이렌 위치 생성 시작**********/
		List<System.Object> sirenSpotPositionList = (List<System.Object>)jsonDecode["siren_spot_positions"];		
		if(sirenSpotPositionList == null) {
			return false;
		}
		positionIndex = 1;
		foreach(System.Object positionInfo in sirenSpotPositionList) {
			Dictionary<string, object> jsonDecodePositionInfo = (Dictionary<string, object>)positionInfo;
			if(jsonDecodePositionInfo == null) { return false; }
			
			float x, y;
			success = float.TryParse(jsonDecodePositionInfo["x"].ToString(), out x);
			x = success ? x : 0;
			success = float.TryParse(jsonDecodePositionInfo["y"].ToString(), out y);
			y = success ? y : 0;
			GameObject sirenPosition = (GameObject) GameObject.Instantiate(sirenSpotPositionPrefab, new UnityEngine.Vector3(x, y, -2), Quaternion.identity);
			string position_id = "spot-" + positionIndex.ToString();
			sirenPosition.transform.parent = gameObjects.transform;
			sirenSpotPositionsMap.Add(position_id, sirenPosition);
			
			positionIndex += 1;
		}
		/*********특수 몬스터 사이렌 위치 생성 끝**********/
		
		/*********공격력 증가 버프봉 아이템 위치 생성 시작**********/
		List<System.Object> buffSpotPositionList = (List<System.Object>)jsonDecode["monster_buff_spot_positions"];		
		
		if(buffSpotPositionList == null) {
			return false;
		}
		positionIndex = 1;
		foreach(System.Object positionInfo in buffSpotPositionList) {
			Dictionary<string, object> jsonDecodePositionInfo = (Dictionary<string, object>)positionInfo;
			if(jsonDecodePositionInfo == null) { return false; }
			
			float x, y;
			success = float.TryParse(jsonDecodePositionInfo["x"].ToString(), out x);
			x = success ? x : 0;
			success = float.TryParse(jsonDecodePositionInfo["y"].ToString(), out y);
			y = success ? y : 0;
			// Each buff entry also needs a "name" field; it is read before instantiation and
			// passed to InitBuffItem after the object is parented and stored.
			string itemName = jsonDecodePositionInfo["name"].ToString();
			GameObject buffSpotPosition = (GameObject) GameObject.Instantiate(monsterBuffSpotPositionPrefab, new UnityEngine.Vector3(x, y, -2), Quaternion.identity);
			string position_id = "buff-" + positionIndex.ToString();
			buffSpotPosition.transform.parent = gameObjects.transform;
			sirenSpotPositionsMap.Add(position_id, buffSpotPosition);
			buffSpotPosition.SendMessage("InitBuffItem", itemName);
			
			positionIndex += 1;
		}
		/*********공격력 증가 버프봉 아이템 위치 생성 끝**********/

		// 인피니티 모드면 아기트리나 펜스를 생성하지 않고 리턴
		if(stageInfo.isInfinityMode == true) {
			// Returning here also skips loading the baby tree and fence prefabs, so both fields
			// stay null in infinity mode.
			return true;
		}
		/*********아기트리 있으면 생성하기 시작**********/
		string baby_tree_prefab_path		= CCommonDefine.GetBabyTreePrefabPath(stageInfo.sponsorName);
		babyTreePrefab						= Resources.Load(baby_tree_prefab_path);
		string fence_prefab_path			= CCommonDefine.GetFencePrefabPath(stageInfo.stageName);
		fencePrefab							= Resources.Load(fence_prefab_path);
		// babytree_position is a single object, not a list; outside infinity mode both it and
		// fence_position are read without a null check.
		Dictionary<string, object> babyTreePosition	= (Dictionary<string, object>)jsonDecode["babytree_position"];
		float baby_tree_pos_x;
		success = float.TryParse(babyTreePosition["x"].ToString(), out baby_tree_pos_x);
		baby_tree_pos_x = success ? baby_tree_pos_x : 0;
		float baby_tree_pos_y;
		success = float.TryParse(babyTreePosition["y"].ToString(), out baby_tree_pos_y);
		baby_tree_pos_y = success ? baby_tree_pos_y : 0;
		// z = 0 here, unlike the z = -2 used for the positions above.
		UnityEngine.Vector3 babyTreeWorldPosition = new UnityEngine.Vector3(baby_tree_pos_x, baby_tree_pos_y, 0);
		GameObject babyTree = (GameObject) GameObject.Instantiate(babyTreePrefab, babyTreeWorldPosition, Quaternion.identity);
		babyTree.transform.parent = GameObject.Find("GameObjects").transform;
		/*********아기트리 있으면 생성하기 끝**********/


		/*********펜스가 있으면 생성하기 시작**********/
		Dictionary<string, object> fencePosition	= (Dictionary<string, object>)jsonDecode["fence_position"];
		float fence_pos_x;
		success = float.TryParse(fencePosition["x"].ToString(), out fence_pos_x);
		fence_pos_x = success ? fence_pos_x : 0;
		float fence_pos_y;
		success = float.TryParse(fencePosition["y"].ToString(), out fence_pos_y);
		fence_pos_y = success ? fence_pos_y : 0;
		UnityEngine.Vector3 fenceWorldPosition = new UnityEngine.Vector3(fence_pos_x, fence_pos_y, 0);
		GameObject fence = (GameObject) GameObject.Instantiate(fencePrefab, fenceWorldPosition, Quaternion.identity);
		fence.transform.parent = GameObject.Find("GameObjects").transform;
		/*********펜스가 있으면 생성하기 끝**********/
		
		return true;
	}

}
