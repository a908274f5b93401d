/*
 * Loads the story dialogue for the current stage and difficulty from a JSON text resource into a
 * list of CPopupInfo. It shows that dialogue through the CTutorialPopupMgr on "GameModules". Awake
 * gathers references and loads once. ShowStageStoryPopup opens the dialogue, and
 * TutorialStepComplated makes the start button active again one second later.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CStageStoryInfoLoader : MonoBehaviour
{
	protected CStageInfo stageInfo;
	protected UserInfo userInfo;
	protected GameObject gameModules;
	protected CTutorialPopupMgr popupManager;
	private List<CPopupInfo> stageStoryPopupList;

	protected GameObject startButton;
	
	void Awake()
	{
		stageInfo = GameObject.Find("GameStageInfo").GetComponent<CStageInfo>();
		gameModules = GameObject.Find("GameModules");
		popupManager = gameModules.GetComponent<CTutorialPopupMgr>();
		// FindGameObjectWithTag finds only active objects, so the start button must be active at
		// Awake for the coroutine to re-enable it later.
		startButton = GameObject.FindGameObjectWithTag("StartButton");

		stageStoryPopupList = new List<CPopupInfo>();

		LoadInfo();
	}

	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
	
	/// <summary>
	/// Takes stage and level from UserInfo when "GameInfo" exists, otherwise from CStageInfo's
	/// fields, otherwise stage0 and beginner. Returns false on empty text, an empty array or a null
	/// element. Entries parsed before a null element stay in the list. New entries are appended, so
	/// each call adds to what earlier calls loaded.
	/// </summary>
	public bool LoadInfo()
	{
		GameObject gameinfo = GameObject.Find("GameInfo");
		string strStageName = "stage0";
		string strStageLevel = "beginner";
		
		if( gameinfo != null)
		{
			userInfo = gameinfo.GetComponent<UserInfo>();
			strStageName = "stage" + userInfo.getStageId();
			strStageLevel = userInfo.getStageLevel();
		}
		else if (stageInfo != null)
		{
			strStageName = stageInfo.stageName;
			strStageLevel = stageInfo.stageLevel;
		}
		else
		{
			strStageName = "stage0";
			strStageLevel = "beginner";
		}
		
		string storySrc = CCommonDefine.GetStageStoryInfoFilePath(strStageName, strStageLevel);
		
		Debug.Log ("stage story file path : " + storySrc);
		
		TextAsset json = (TextAsset)Resources.Load(storySrc, typeof(TextAsset));
		string datas = json.text;
		
		if (datas.Length <= 0)
		{
			return false;
		}
		
		
		List<object> storyInfoList = (List<object>)CMiniJSON.Json.Deserialize(datas);

		if(storyInfoList.Count <= 0)
		{
			return false;
		}

		for (int i = 0; i < storyInfoList.Count; i++)
		{
			Dictionary<string, object> storyPopupInfo = (Dictionary<string, object>)storyInfoList[i];

			if(storyPopupInfo == null)
			{
				return false;
			}

			string speaker_name = (string)storyPopupInfo["speaker_name"];
			string story_sprite_path = (string)storyPopupInfo["story_sprite_path"];
			// The JSON holds a localization key; the popup shows the localized string for it.
			string main_text = Localization.Get((string)storyPopupInfo["story_message"]);
			
			stageStoryPopupList.Add(new CPopupInfo(speaker_name, story_sprite_path, main_text));
		}
		return true;
	}

	/// <summary>
	/// Returns false when nothing was loaded or when the manager returns no popup. Otherwise it
	/// opens a "Story" dialogue and passes this object to the manager.
	/// </summary>
	public bool ShowStageStoryPopup()
	{
		if (stageStoryPopupList.Count <= 0)
		{
			return false;
		}

		GameObject popup = popupManager.OpenTutorialDialogue(stageStoryPopupList, "Story", gameObject, 0f);
		
		if (popup == null)
		{
			return false;
		}
		
		return true;
	}
	
	/// <summary>
	/// The step name is ignored, so completing any step starts the one-second button timer.
	/// </summary>
	public void TutorialStepComplated(string tutorial_step_name)
	{
		StartCoroutine("StartButtonEnableCoroutine");
	}
	
	IEnumerator StartButtonEnableCoroutine()
	{		
		yield return new WaitForSeconds(1.00f);
		startButton.SetActive(true);
	}
}
