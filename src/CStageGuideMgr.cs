/*
 * Fills in and drives a stage guide panel. setStageGuide reads JSON resources and the player's
 * stage record from a UserInfo found on the "GameInfo" object. It then shows the stage's flag,
 * names and pictures, the wave, life and enemy counts, one of three episode panels, and markers
 * for barred characters. selectLevel cycles the game difficulty shown on the panel. GoToBattle
 * turns the current stage's episode into a stage level and loads the pre-stage scene.
 * closeStageGuide removes the panel's sound and then either goes to the world map or shows a
 * navigation alert.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class CStageGuideMgr : MonoBehaviour
{
	/// <summary>
	/// Receives the wave, life and enemy counts as strings through Init once setStageGuide has
	/// picked the episode.
	/// </summary>
	public CStageGuideInfo stageGuideInfo;
	public GameObject BonusSprite;
	public UISprite flag;
	public UILabel forestName;
	public UILabel locationName;
	public UISprite stageImage;
	public UISprite stageBookPicture;
	
	public UserInfo userInfo;
	public UnityEngine.Object errorPage;

	public GameObject episode1;
	public GameObject episode2;
	public GameObject episode3;
	
	public UILabel levelLabel;
	/// <summary>
	/// These four markers are hidden at the start of setStageGuide, then shown again for each
	/// matching name in the episode's limit list.
	/// </summary>
	public GameObject noIndianBoySprite;
	public GameObject noIvyGirlSprite;
	public GameObject noRedFoxSprite;
	public GameObject noToyaSprite;
	public UILabel episodeLabel;
	
	public string easy = "쉬움";
	public string normal = "보통";
	public string hard = "어려움";

	public ViewMgr viewMgr;

	// Use this for initialization
	void Awake()
	{
		Debug.Log("Awake");
		// Awake fills userInfo, which setStageGuide, GoToBattle and selectLevel all read; if no
		// active object named "GameInfo" exists, the GetComponent call throws.
		userInfo = GameObject.Find("GameInfo").GetComponent<UserInfo>();
		errorPage = Resources.Load("Common/Prefabs/Error");
	}

	void Start () 
	{
		Debug.Log ("Start stageguide");
	}

	public void closeStageGuide()
	{
		Debug.Log ("closeStageGuide");
		
		// Removes any AudioSource on the object named "Stage Guide", such as the button sound that
		// setStageGuide adds when it runs on that object.
		if(GameObject.Find("Stage Guide").GetComponent<AudioSource>())
		{
			Destroy(GameObject.Find("Stage Guide").GetComponent<AudioSource>());
		}
			
		// The view manager is looked up by name only once and then kept in the field.
		if (viewMgr == null) 
		{
			viewMgr = GameObject.Find ("View Mgr").GetComponent<ViewMgr>();
		}

		// Compares exactly and case-sensitively with "True"; any other stored value goes straight
		// to the world map instead of showing the alert.
		if(PlayerPrefs.GetString("NaviBonus") == "True")
		{
			GameObject.Instantiate(Resources.Load("Menu/Prefabs/StageNavigationAlert"));
			
		}
		else
		{
			viewMgr.ViewWorldMap ();
		}
	}
	
	public void setStageGuide(string stageName, int grade, int episode)
	{
		// bool.Parse accepts only "true" or "false" in any letter case and throws on anything
		// else. The sound plays only when the stored value parses to false, and each call adds one
		// more AudioSource.
		string buttonSound = PlayerPrefs.GetString(MJCommonDefine.SETTING_SOUND_ON_OFF,"false");
		Debug.Log(buttonSound);
		
		if(!bool.Parse(buttonSound))
		{
			AudioSource bgm = this.gameObject.AddComponent<AudioSource>();
            bgm.clip = Resources.Load(MJCommonDefine.SOUND_COMMON_BUTTON) as AudioClip;
            bgm.Play();
		}

		Debug.Log (stageName + " " + grade + " " + episode);
		// An episode outside 1 to 3 keeps "beginner", leaves episodeLabel as it was, and skips the
		// per-episode block below, so the panels and stageGuideInfo keep their earlier state.
		string episodeString = "beginner";

		if (episode == 1) 
		{
			episodeString = "beginner";
			episodeLabel.text = Localization.Get("menu_stageguide_ep1");
		} 
		else if (episode == 2) 
		{
			episodeString = "expert";
			episodeLabel.text = Localization.Get("menu_stageguide_ep2");
		} 
		else if (episode == 3) 
		{
			episodeString = "master";
			episodeLabel.text = Localization.Get("menu_stageguide_ep3");
		}

		// For stageName "3" and episode 2, the path is built from "stage3" and "expert".
		string stagePositionsinfoFilepath = CCommonDefine.GetStagePositionsInfoFilePath( "stage" + stageName, episodeString);
		Debug.Log (stagePositionsinfoFilepath);
		TextAsset txt = (TextAsset)Resources.Load(stagePositionsinfoFilepath, typeof(TextAsset));
		string content = txt.text;
		
		Dictionary<string, object> json_posInfo = (Dictionary<string, object>)CMiniJSON.Json.Deserialize(content);
		// This file is loaded for the chosen episode, so its entry count is the enemy count passed
		// to Init for that episode.
		List<object> posList = (List<object>)json_posInfo["treepeople_positions"];
		
		
		// The stageguide resource is a JSON array whose first element maps stage names to sprite
		// names; an unknown stageName throws KeyNotFoundException.
		TextAsset stageJson = (TextAsset)Resources.Load("Menu/Datas/stageguide", typeof(TextAsset));
		List<object> guideList = (List<object>)CMiniJSON.Json.Deserialize(stageJson.text);
		Dictionary<string,object> guideDic = (Dictionary<string,object>)guideList[0];
		Dictionary<string,object> aGuide = (Dictionary<string,object>)guideDic[stageName];
		
		CStage stage = userInfo.getStage(stageName);

		string flagSprite = aGuide["flagSpriteName"].ToString();
		string stage_name = Localization.Get(stageName + "_stage_name");
		string location_name = Localization.Get(stageName + "_stage_location");
		string stageImageSprite = aGuide["stageImageSpriteName"].ToString();
		string stageBookPictureName = aGuide["stageBookPictureName"].ToString();
		
		string lifeBeginner = stage.lifecountBeginner.ToString();
		string enemyBeginner = posList.Count.ToString();
		string lifeExpert = stage.lifecountExpert.ToString();
		string enemyExpert = posList.Count.ToString();
		string lifeMaster = stage.lifecountMaster.ToString();
		string enemyMaster = posList.Count.ToString();

		// Resetting the markers first keeps those of a previously shown stage from staying
		// visible.
		noIndianBoySprite.SetActive (false);
		noToyaSprite.SetActive (false);
		noIvyGirlSprite.SetActive (false);
		noRedFoxSprite.SetActive (false);

		// A game level other than these three strings leaves levelLabel unchanged.
		if(userInfo.getGameLevel() == "easy")
		{
			levelLabel.text = Localization.Get ("menu_stageguide_easy");
		}
		else if(userInfo.getGameLevel() == "normal")
		{
			levelLabel.text = Localization.Get ("menu_stageguide_normal");
		}
		else if(userInfo.getGameLevel() == "hard")
		{
			levelLabel.text = Localization.Get ("menu_stageguide_hard");
		}

		flag.spriteName = flagSprite;
		forestName.text = stage_name;
		locationName.text = location_name;
		stageImage.spriteName = stageImageSprite;
		stageBookPicture.spriteName = stageBookPictureName;
		// Copies the sprite's size from the atlas, so the picture is drawn at its own size rather
		// than the previous sprite's.
		stageBookPicture.width = stageBookPicture.atlas.GetSprite(stageBookPictureName).width;
		stageBookPicture.height = stageBookPicture.atlas.GetSprite(stageBookPictureName).height;

		if(episode == 1)
		{
			// The wave count is the number of top-level entries in this episode's wave file.
			string beginnerFilePath = CCommonDefine.GetStageWaveInfoFilePath("stage" + stageName, CCommonDefine.STAGELEVEL_TYPE_BEGINNER);
			TextAsset beginner = (TextAsset)Resources.Load(beginnerFilePath, typeof(TextAsset));
			string beginnerContent = beginner.text;
			List<object> beginnerList = (List<object>)CMiniJSON.Json.Deserialize(beginnerContent);
			
			stageGuideInfo.Init (beginnerList.Count.ToString(), lifeBeginner, enemyBeginner);

		
			episode1.SetActive(true);
			episode2.SetActive(false);
			episode3.SetActive(false);
			
			List<object> limitTreepeopleList;
			// limitTreepeopleDic is keyed by level name; names other than the four checked below
			// are ignored.
			limitTreepeopleList = (List<object>)stage.limitTreepeopleDic["beginner"];
			
			for (int i = 0; i < limitTreepeopleList.Count; i++)
			{
				Debug.Log("ep1 = " + limitTreepeopleList[i].ToString());
				
				string tpName = limitTreepeopleList[i].ToString();
				
				if(tpName == "IndianBoy")
				{
					noIndianBoySprite.SetActive (true);
				}
				else if(tpName == "Toya")
				{
					noToyaSprite.SetActive (true);
				}
				else if(tpName == "IvyGirl")
				{
					noIvyGirlSprite.SetActive (true);
				}
				else if(tpName == "RedFox")
				{
					noRedFoxSprite.SetActive (true);
				}
			}
			
		}
		else if(episode == 2)
		{
			// Same steps as the beginner branch, but with the expert files, counts and limit list.
			string expertFilePath = CCommonDefine.GetStageWaveInfoFilePath("stage" + stageName, "expert");
			TextAsset expert = (TextAsset)Resources.Load(expertFilePath, typeof(TextAsset));
			string expertContent = expert.text;
			List<object> expertList = (List<object>)CMiniJSON.Json.Deserialize(expertContent);

			stageGuideInfo.Init (expertList.Count.ToString(), lifeExpert, enemyExpert);

			episode1.SetActive(false);
			episode2.SetActive(true);
			episode3.SetActive(false);
			
			List<object> limitTreepeopleList;
			limitTreepeopleList = (List<object>)stage.limitTreepeopleDic["expert"];
			
			for (int i = 0; i < limitTreepeopleList.Count; i++)
			{
				Debug.Log("ep2 = " + limitTreepeopleList[i].ToString());
				
				string tpName = limitTreepeopleList[i].ToString();
				
				if(tpName == "IndianBoy")
				{
					noIndianBoySprite.SetActive (true);
				}
				else if(tpName == "Toya")
				{
					noToyaSprite.SetActive (true);
				}
				else if(tpName == "IvyGirl")
				{
					noIvyGirlSprite.SetActive (true);
				}
				else if(tpName == "RedFox")
				{
					noRedFoxSprite.SetActive (true);
				}
			}
		}
		else if(episode == 3)
		{
			// Same steps again for the master level.
			string masterFilePath = CCommonDefine.GetStageWaveInfoFilePath("stage" + stageName, "master");
			TextAsset master = (TextAsset)Resources.Load(masterFilePath, typeof(TextAsset));
			string masterContent = master.text;
			List<object> masterList = (List<object>)CMiniJSON.Json.Deserialize(masterContent);
			
			stageGuideInfo.Init (masterList.Count.ToString(), lifeMaster, enemyMaster);

			episode1.SetActive(false);
			episode2.SetActive(false);
			episode3.SetActive(true);
			
			List<object> limitTreepeopleList;
			limitTreepeopleList = (List<object>)stage.limitTreepeopleDic["master"];
			
			for (int i = 0; i < limitTreepeopleList.Count; i++)
			{
				Debug.Log("ep3 = " + limitTreepeopleList[i].ToString());
				
				string tpName = limitTreepeopleList[i].ToString();
				
				if(tpName == "IndianBoy")
				{
					noIndianBoySprite.SetActive (true);
				}
				else if(tpName == "Toya")
				{
					noToyaSprite.SetActive (true);
				}
				else if(tpName == "IvyGirl")
				{
					noIvyGirlSprite.SetActive (true);
				}
				else if(tpName == "RedFox")
				{
					noRedFoxSprite.SetActive (true);
				}
			}
		}
	}

	void Update () 
	{
	}
	
	/// <summary>
	/// Only hides the panel; the object and its state stay in place for reuse.
	/// </summary>
	void ClosePage ()
	{
		Debug.Log ("Close Page");
		this.gameObject.SetActive (false);
	}
	
	public void GoToBattle()
	{
		// Maps episode 1, 2 or 3 to the beginner, expert or master stage level; any other episode
		// leaves the stage level as it was.
		if(userInfo.getStageEpisode(userInfo.getStageId()) == 1)
		{
			userInfo.setStageLevel(CCommonDefine.STAGELEVEL_TYPE_BEGINNER);
		}
		else if(userInfo.getStageEpisode(userInfo.getStageId()) == 2)
		{
			userInfo.setStageLevel(CCommonDefine.STAGELEVEL_TYPE_EXPERT);
		}
		else if(userInfo.getStageEpisode(userInfo.getStageId()) == 3)
		{
			userInfo.setStageLevel(CCommonDefine.STAGELEVEL_TYPE_MASTER);
		}
		
		// Both managers are cleared before the scene changes.
		userInfo.userInfostageMgr = null;
		userInfo.userInfoheroMgr = null;
		
		Debug.Log("stageID = " + userInfo.getStageId() + ", level = " + userInfo.getStageLevel() + ", gameLevel = " + userInfo.getGameLevel());
	
		Debug.Log("End Gate Create!!");
		
		userInfo.status = String.Empty;
		
		// Loads the scene by name, replacing the current one; nothing after this in the method
		// runs before the load.
		Application.LoadLevel("StagePreScene");
	}
	
	public void selectLevel()
	{
		Debug.Log ("selectLevel");
		
		// Each press moves one step around the cycle easy, normal, hard, then back to easy, and
		// updates the label to match; an unrecognized level changes nothing.
		if(userInfo.getGameLevel() == "easy")
		{
			userInfo.setGameLevel(CCommonDefine.GAMELEVEL_TYPE_NORMAL);
			levelLabel.text = Localization.Get ("menu_stageguide_normal");
		}
		else if(userInfo.getGameLevel() == "normal")
		{
			userInfo.setGameLevel(CCommonDefine.GAMELEVEL_TYPE_HARD);
			levelLabel.text = Localization.Get ("menu_stageguide_hard");
		}
		else if(userInfo.getGameLevel() == "hard")
		{
			userInfo.setGameLevel(CCommonDefine.GAMELEVEL_TYPE_EASY);
			levelLabel.text = Localization.Get ("menu_stageguide_easy");
		}
	}
}
