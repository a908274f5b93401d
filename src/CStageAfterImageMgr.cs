/*
 * Fills a post-stage screen for the current stage from the stage guide JSON and from localization,
 * then on confirmation spawns a birth-certificate prefab and hands it tree results read from
 * PlayerPrefs. Start reads the stage id from the UserInfo component on the GameInfo object and
 * looks it up in the first element of the stageguide array. From that entry it sets the location
 * text, the image sprite, an optional source line and an optional video-link button.
 * sendTreeResult uses userInfo, which only Start assigns, so it must run after Start; it destroys
 * this object once the certificate is set up.
 */
using System.Collections.Generic;
using UnityEngine;
using CMiniJSON;

public class CStageAfterImageMgr : MonoBehaviour
{
	protected UserInfo userInfo;

	public GameObject blackScreen;

	public UILabel source;
	public UILabel forestAddr;

	public UI2DSprite forestImage;
	public GameObject openYoutube;

	public string YoutubeURL;

	void Start()
	{
		Resources.UnloadUnusedAssets();

		userInfo = GameObject.Find("GameInfo").GetComponent<UserInfo>();

		TextAsset asset = (TextAsset)Resources.Load("Menu/Datas/stageguide", typeof(TextAsset));
		List<object> stageGuideList = (List<object>)Json.Deserialize(asset.text);
		Dictionary<string, object> stage_guide_dict = (Dictionary<string, object>)stageGuideList[0];
		// Indexing throws KeyNotFoundException when the stage id has no entry in the guide.
		Dictionary<string, object> stage_dict = (Dictionary<string, object>)stage_guide_dict[userInfo.getStageId()];

		forestAddr.text = Localization.Get(userInfo.getStageId() + "_stage_location");

		forestImage.sprite2D = Resources.Load<Sprite>(stage_dict["stageafterimagesprite"].ToString());

		// The source line gets the after_source label as a prefix only when a stage-specific
		// source key exists; otherwise it is blanked.
		if(Localization.Exists(userInfo.getStageId() + "_source"))
		{
			source.text = Localization.Get("after_source") + Localization.Get(userInfo.getStageId() + "_source");
		}
		else
		{
			source.text = string.Empty;
		}
		
		//Youtube Button
		if (stage_dict.ContainsKey("stageafterimagelink"))
		{
			YoutubeURL = stage_dict["stageafterimagelink"].ToString();

			// openYoutube is only ever switched on here, so an empty or missing link leaves it in
			// whatever state the scene gave it.
			if (YoutubeURL != string.Empty)
			{
				openYoutube.SetActive(true);
			}
		}
	}

	// Update is called once per frame
	void Update()
	{
	}

	public void setBlackScreen(GameObject black_screen)
	{
		blackScreen = black_screen;
	}

	void clickOk()
	{
		Debug.Log("END");
		sendTreeResult();
	}

	public void onBlackScreen()
	{
		blackScreen.SetActive(true);
	}

	public void offBlackScreen()
	{
		blackScreen.SetActive(false);
	}

	public void sendTreeResult()
	{
		Debug.Log("sendTreeResult");

		userInfo.resetTreeName();

		//출생증명서 보여주기	
		Object BirthPref = Resources.Load("StageAfter/Prefabs/BirthCertificate");
		Instantiate(BirthPref, new Vector3(0, 0, 0), Quaternion.identity);

		Dictionary<string, object> result = new Dictionary<string, object>();

		result["error_code"] = "000";
		// Both values are read as strings; a key that was never saved sends the string "false"
		// instead.
		result["count"] = PlayerPrefs.GetString("TREECOUNT", "false");
		result["stage"] = PlayerPrefs.GetString("TREESENDSTAGE", "false");

		// Instantiate adds a (Clone) suffix to the prefab name, which is how this lookup reaches
		// the certificate spawned above.
		GameObject.Find("BirthCertificate(Clone)").SendMessage("SetBirthCertificate", result);
		Destroy(this.gameObject);
	}

	public void OpenYoutube()
	{
		Resources.UnloadUnusedAssets();
		Application.OpenURL(YoutubeURL);
	}
}
