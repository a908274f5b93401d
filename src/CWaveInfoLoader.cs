/*
 * Builds the map of waves for the current stage from JSON text assets, keyed "1", "2", … in file
 * order, and totals the monsters across them. InitWaveInfoLoader resets the map and the total and
 * finds the stage info; both loaders call it first. LoadWaveInfo reads the single file for the
 * stage's level. LoadInfinityWaveInfo reads all three level files through CreateWaveMap and then
 * takes each wave number of the beginner file either from the stage's own level or from a randomly
 * chosen level.
 */
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using CMiniJSON;

public class CWaveInfoLoader : MonoBehaviour
{
	/// <summary>
	/// Keys are 1-based wave numbers stored as strings.
	/// </summary>
	public Dictionary<string, CWaveInfo> waveMap;
	public int waveCount;
	public int totalAppearMonsterCount;
	protected CStageInfo stageInfo;

    /// <summary>
    /// In LoadInfinityWaveInfo, chooses between a random level file for each wave and the stage's
    /// own level for all waves.
    /// </summary>
    public bool isRandomWaveUse = true;

	// Use this for initialization
	void Awake()
	{
	}

	void Start()
	{
	}

	// Update is called once per frame
	void Update()
	{
	}

	public void InitWaveInfoLoader()
	{
		totalAppearMonsterCount = 0;
		waveMap = new Dictionary<string, CWaveInfo>();
		stageInfo = GameObject.Find("GameStageInfo").GetComponent<CStageInfo>();
	}

    public bool LoadInfinityWaveInfo()
    {
        InitWaveInfoLoader();

        // Index order matters: 0, 1 and 2 are the levels that stage_level and Random.Range choose
        // from.
        string[] waves_info_filepath_arr = new string[3];
        waves_info_filepath_arr[0] = CCommonDefine.GetStageWaveInfoFilePath(stageInfo.stageName, "beginner");
        waves_info_filepath_arr[1] = CCommonDefine.GetStageWaveInfoFilePath(stageInfo.stageName, "expert");
        waves_info_filepath_arr[2] = CCommonDefine.GetStageWaveInfoFilePath(stageInfo.stageName, "master");
        List<Dictionary<string, CWaveInfo>> wave_list = new List<Dictionary<string, CWaveInfo>>();

		Dictionary<string, CWaveInfo> levelWaveMap = null;

		for(int map_num = 0; map_num < 3; map_num++)
		{
			// A null entry in a file's list makes CreateWaveMap return null, and the whole load
			// then fails.
			levelWaveMap = CreateWaveMap(waves_info_filepath_arr[map_num]);
			if(levelWaveMap == null)
			{
				Debug.Log("Wave Info Load Fail!!");
				return false;
			}
            wave_list.Add(levelWaveMap);
		}

        // The beginner file sets how many waves are taken; the expert and master files need at
        // least the same keys 1..N, or the lookups below throw KeyNotFoundException.
        int beginner_wave_count = wave_list[0].Count;

        if (beginner_wave_count <= 0)
            return false;

        int stage_level = 0;
        if (isRandomWaveUse == false)
        {
            Debug.Log("stage level : " + stageInfo.stageLevel);
            // Any level other than beginner or expert, null included, maps to master.
            if (stageInfo.stageLevel == "beginner")
            {
                stage_level = 0;
            }
            else if (stageInfo.stageLevel == "expert")
            {
                stage_level = 1;
            }
            else
            {
                stage_level = 2;
            }

            Debug.Log("isRandomWaveUse is false");
            Debug.Log("infinity stage level : " + stage_level);
            for (int wave_num = 1; wave_num <= beginner_wave_count; wave_num++)
            {
                waveMap.Add(wave_num.ToString(), wave_list[stage_level][wave_num.ToString()]);
            }
        }
        else
        {
            Debug.Log("isRandomWaveUse is true");
            for (int wave_num = 1; wave_num <= beginner_wave_count; wave_num++)
            {
                // The int overload of Random.Range excludes its upper bound, so this gives 0, 1 or
                // 2; e.g. a roll of 2 takes this wave number from the master file.
                int stage_level_map_num = Random.Range(0, 3);
                Debug.Log("load wave num : " + wave_num + ", rand num : " + stage_level_map_num);
                waveMap.Add(wave_num.ToString(), wave_list[stage_level_map_num][wave_num.ToString()]);
            }
        }

        // The counts are those of the chosen waves, not of the three files read above.
        waveCount = beginner_wave_count;
        // The reset is needed because each CreateWaveMap call above already added its file's
        // monsters; e.g. files with 30, 40 and 50 monsters would leave 120 here before the sum.
        totalAppearMonsterCount = 0;
        foreach (CWaveInfo wave in waveMap.Values)
        {
            totalAppearMonsterCount += wave.totalPartMonsterCount;
        }

		return true;
	}

	/// <summary>
	/// waveCount is overwritten on each call while totalAppearMonsterCount keeps adding;
	/// LoadInfinityWaveInfo sets both again from the waves it picks.
	/// </summary>
	public Dictionary<string, CWaveInfo> CreateWaveMap(string waves_info_filepath)
	{
		// This local shadows the waveMap field, so the field stays untouched and only the returned
		// map holds the result.
		Dictionary<string, CWaveInfo> waveMap = new Dictionary<string, CWaveInfo>();

		TextAsset asset = (TextAsset)Resources.Load(waves_info_filepath, typeof(TextAsset));
		string jsonString = asset.text;
		List<object> waveList = (List<object>)Json.Deserialize(jsonString);
		waveCount = waveList.Count;
		int waveIndex = 1;
		foreach(object obj in waveList)
		{
			bool result = false;
			Dictionary<string, object> wave = (Dictionary<string, object>)obj;
			if(wave == null)
			{
				// A null entry, such as a JSON null in the list, aborts the whole file.
				return null;
			}
			// The key must be present; a null value leaves showTime 0 and empty names, which
			// IsWavePresentation reports as no presentation.
			Dictionary<string, object> presentation = (Dictionary<string, object>)wave["presentation"];
			float showTime = 0;
			string wavePresentationTagName = string.Empty;
			string wavePresentationMethodName = string.Empty;
			float tempval = 0;
			if(presentation != null)
			{
				string tempShowTimeString = (string)presentation["show_time"];
				// show_time is parsed with the invariant culture, so "1.5" means 1.5 on any
				// device; a value that does not parse gives 0.
				result = float.TryParse(tempShowTimeString, NumberStyles.Float, CultureInfo.InvariantCulture, out tempval);
				showTime = result ? tempval : 0;
				wavePresentationTagName = (string)presentation["tag_name"];
				wavePresentationMethodName = (string)presentation["method_name"];
			}
			string sirenType = (string)wave["siren_type"];
			// next_delay_time goes through ToString, so the JSON may hold a number or a string;
			// this parse uses the current culture, and a failure gives 0.
			result = float.TryParse(wave["next_delay_time"].ToString(), out tempval);
			float nextDelayTime = result ? tempval : 0;
			List<object> partList;
			string popupName = (string)wave["popup_name"];
			partList = (List<object>)wave["parts"];
			int partMonsterCount = 0;
			// The wave's monster count is the sum of monster_list lengths over its parts; e.g.
			// parts with 3 and 5 monsters give 8.
			foreach(object partObj in partList)
			{
				Dictionary<string, object> part = (Dictionary<string, object>)partObj;
				List<object> monsterList = (List<object>)part["monster_list"];
				partMonsterCount += monsterList.Count;
			}
			totalAppearMonsterCount += partMonsterCount;

			CWaveInfo tempWave = new CWaveInfo(showTime,
				wavePresentationTagName,
				wavePresentationMethodName,
				sirenType,
				nextDelayTime,
				popupName,
				partList,
				partMonsterCount);
			// Keys follow list order from 1, so the first JSON entry becomes wave "1".
			waveMap.Add(waveIndex.ToString(), tempWave);
			waveIndex++;
		}

		return waveMap;
	}

	/// <summary>
	/// Parses the same way as CreateWaveMap but fills the waveMap field directly from the one file
	/// for the stage's level; a null entry returns false with the waves read before it left in the
	/// map.
	/// </summary>
	public bool LoadWaveInfo()
	{
		InitWaveInfoLoader();

		string waves_info_filepath = CCommonDefine.GetStageWaveInfoFilePath(stageInfo.stageName, stageInfo.stageLevel);
		Debug.Log("wave info file path : " + waves_info_filepath);
		TextAsset asset = (TextAsset)Resources.Load(waves_info_filepath, typeof(TextAsset));
		string jsonString = asset.text;
		List<object> waveList = (List<object>)Json.Deserialize(jsonString);
		// Counts every entry, including any that come after a null entry which stops the loop.
		waveCount = waveList.Count;
		int waveIndex = 1;
		foreach (object obj in waveList)
		{
			bool result = false;
			Dictionary<string, object> wave = (Dictionary<string, object>)obj;
			if (wave == null)
			{
				return false;
			}
			Dictionary<string, object> presentation = (Dictionary<string, object>)wave["presentation"];
			float showTime = 0;
			string wavePresentationTagName = string.Empty;
			string wavePresentationMethodName = string.Empty;
			float tempval = 0;
			if (presentation != null)
			{
				string tempShowTimeString = (string)presentation["show_time"];
				result = float.TryParse(tempShowTimeString, NumberStyles.Float, CultureInfo.InvariantCulture, out tempval);
				showTime = result ? tempval : 0;
				wavePresentationTagName = (string)presentation["tag_name"];
				wavePresentationMethodName = (string)presentation["method_name"];
			}
			string sirenType = (string)wave["siren_type"];
			result = float.TryParse(wave["next_delay_time"].ToString(), out tempval);
			float nextDelayTime = result ? tempval : 0;
			List<object> partList;
			string popupName = (string)wave["popup_name"];
			partList = (List<object>)wave["parts"];
			int partMonsterCount = 0;
			foreach (object partObj in partList)
			{
				Dictionary<string, object> part = (Dictionary<string, object>)partObj;
				List<object> monsterList = (List<object>)part["monster_list"];
				partMonsterCount += monsterList.Count;
			}
			// Adds to the total that InitWaveInfoLoader set to 0, so after a full load it is the
			// sum over all waves.
			totalAppearMonsterCount += partMonsterCount;

			CWaveInfo tempWave = new CWaveInfo(showTime,
				wavePresentationTagName,
				wavePresentationMethodName,
				sirenType,
				nextDelayTime,
				popupName,
				partList,
				partMonsterCount);
			waveMap.Add(waveIndex.ToString(), tempWave);
			waveIndex++;
		}

		return true;
	}
}
