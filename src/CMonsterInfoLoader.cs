/*
 * Builds the table of monster stats from a JSON text asset, keyed by monster name. Awake finds the
 * stage's CStageInfo before Start runs LoadMonsterInfo, because the difficulty it holds decides
 * which hit-point column is kept.
 */
using UnityEngine;
using System.Collections.Generic;

public class CMonsterInfoLoader : MonoBehaviour {

	public SortedDictionary<string, CMonsterInfo> monsterInfoMap = null;
	public CStageInfo stageInfo = null;

	public CMonsterInfoLoader()
	{
	}


	void Awake()
	{
		stageInfo = GameObject.Find ("GameStageInfo").GetComponent<CStageInfo> ();
	}

	// Use this for initialization
	void Start () {
		LoadMonsterInfo ();
	}
	
	public void LoadMonsterInfo()
	{
		// Each call replaces the whole map, so reloading drops the previous entries.
		monsterInfoMap = new SortedDictionary<string, CMonsterInfo> ();

		TextAsset text = (TextAsset)Resources.Load (CCommonDefine.MONSTERS_INFO_DATAFILE_PATH,typeof(TextAsset));
		string dataStr = text.text;

		// The top-level JSON object maps monster names to objects of string fields.
		Dictionary<string, object> rowDict = (Dictionary<string, object>)CMiniJSON.Json.Deserialize (dataStr);

		foreach (KeyValuePair<string, object> pair in rowDict) {
			Dictionary<string, object> infoDict = (Dictionary<string, object>)pair.Value;

			int tmpInt = 0;
			float tmpFloat = 0;
			bool tryResult = false;

			// 몬스터 레벨 획득
			tryResult = int.TryParse ((string)infoDict ["level"], out tmpInt);
			int level = tryResult ? tmpInt : 0;

			// 몬스터 난이도별 체력 획득
			tryResult = int.TryParse ((string)infoDict ["easy_hp"], out tmpInt);
			int easy_hp = tryResult ? tmpInt : 0;

			tryResult = int.TryParse ((string)infoDict ["normal_hp"], out tmpInt);
			int normal_hp = tryResult ? tmpInt : 0;

			tryResult = int.TryParse ((string)infoDict ["hard_hp"], out tmpInt);
			int hard_hp = tryResult ? tmpInt : 0;

			// 몬스터 속도 획득
			tryResult = float.TryParse ((string)infoDict ["speed"], out tmpFloat);
			float speed = tryResult ? tmpFloat : 0;

			// 몬스터 가격 획득
			tryResult = int.TryParse ((string)infoDict ["cost"], out tmpInt);
			int cost = tryResult ? tmpInt : 0;

			// 몬스터 남는 생명력 획득
			tryResult = int.TryParse ((string)infoDict ["life_value"], out tmpInt);
			int life_value = tryResult ? tmpInt : 0;

			string move_type = (string)infoDict["move_type"];

			CMonsterInfo info = null;
			int hp = 0;
			// Any gameLevel other than "easy" or "normal" falls through to hard; for example
			// "normal" with normal_hp "120" gives hp 120.
			if (stageInfo.gameLevel == "easy") {
				hp = easy_hp;
			} else if (stageInfo.gameLevel == "normal") {
				hp = normal_hp;
			} else {
				hp = hard_hp;
			}
			info = new CMonsterInfo (pair.Key, level, hp, speed, cost, life_value, move_type);

			if (info != null) {
				monsterInfoMap.Add (pair.Key, info);
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}

}
