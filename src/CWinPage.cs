/*
 * Drives the win result page. SetPage fills in the reward texts and picks the trophy and episode
 * buttons for the stage level; PlayTweens then starts the star animations; the buttons either
 * spawn a birth-registration prefab or load the menu scene. SetPage must come before PlayTweens,
 * because the level and star count it stores decide which stars animate. Awake sets the button's
 * alpha to 0, and SetAlpha sets it back to 1.
 */
using UnityEngine;

public class CWinPage : MonoBehaviour {
	public UISprite star1;
	public UISprite star2;
	public UISprite star3;
	public UISprite star4;
	public UISprite star5;
	public UISprite trophy;
	public UILabel bean;
	public UILabel star;
	public GameObject beanSprite;
	public GameObject starSprite;
	public UISprite leftLeaves;
	public UISprite rightLeaves;
	public UISprite button;

	public string stageId;

	private string mStageLevel;
	/// <summary>
	/// Stars earned in this play, as passed to SetPage.
	/// </summary>
	private int mGetStar;

	protected Object BirthPref;

	public UserInfo userInfo;

	public GameObject result;
	public GameObject episode1Btn;
	public GameObject episode3Btn;

	void Awake()
	{
		button.alpha = 0;
		
		BirthPref = Resources.Load ("Menu/Prefabs/BirthPref");
        userInfo = GameObject.Find("GameInfo").GetComponent<UserInfo>();
	}

	// Update is called once per frame
	void Update () {

	}

	public void SetPage(string level, int userStar, int getStar, int goldBean, string stage_id)
	{
		mStageLevel = level;
		mGetStar = getStar;
		
		Debug.Log("SetPage");
		
		stageId = stage_id;
		bean.text = goldBean.ToString();
		// Shows getStar minus userStar; e.g. 3 and 1 show 2. When that difference is 0 or less,
		// the star sprite is hidden and the bean sprite is moved to (-10, -25).
		star.text = (getStar - userStar).ToString();
		if (getStar <= userStar)
		{
			starSprite.SetActive(false);
			beanSprite.transform.localPosition = new Vector3(-10, -25, 0);
		}

		// All five stars start at zero scale, so only the ones PlayTweens plays forward grow into
		// view.
		star1.gameObject.transform.localScale = new Vector3(0, 0, 1);
		star2.gameObject.transform.localScale = new Vector3(0, 0, 1);
		star3.gameObject.transform.localScale = new Vector3(0, 0, 1);
		star4.gameObject.transform.localScale = new Vector3(0, 0, 1);
		star5.gameObject.transform.localScale = new Vector3(0, 0, 1);

		// A level that matches none of the three constants leaves the trophy and the episode
		// buttons as the prefab set them.
		if (mStageLevel == CCommonDefine.STAGELEVEL_TYPE_BEGINNER)
		{
			episode1Btn.SetActive(true);
			episode3Btn.SetActive(false);
			
			if (getStar <= 2) {
				Debug.Log ("이미지 변경");
			}
			
			trophy.spriteName = "gui_play_trophy_img1";
		}
		else if(mStageLevel == CCommonDefine.STAGELEVEL_TYPE_EXPERT)
		{
			episode1Btn.SetActive(true);
			episode3Btn.SetActive(false);
			trophy.spriteName = "gui_play_trophy_img2";
		}
		else if(mStageLevel == CCommonDefine.STAGELEVEL_TYPE_MASTER)
		{
			episode1Btn.SetActive(false);
			episode3Btn.SetActive(true);
			trophy.spriteName = "gui_play_trophy_img3";
		}
	}
	
	public void PlayTweens()
	{
		// This check stands apart from the chain below, so master plays the button tween as well
		// as star5.
		if (mStageLevel == CCommonDefine.STAGELEVEL_TYPE_MASTER)
		{
			button.SendMessage("PlayForward");
		}
		if (mStageLevel == CCommonDefine.STAGELEVEL_TYPE_BEGINNER)
		{
			// Beginner plays one star per star earned, up to three: 0 plays none, 2 plays star1
			// and star2, and 3 or more plays all three.
			if (mGetStar == 0)
			{
				return;
			}
			star1.gameObject.SendMessage("PlayForward");
			
			if (mGetStar == 1)
			{
				return;
			}
			star2.gameObject.SendMessage("PlayForward");
			
			if (mGetStar == 2)
			{
				return;
			}
			star3.gameObject.SendMessage("PlayForward");
		}
		else if (mStageLevel == CCommonDefine.STAGELEVEL_TYPE_EXPERT)
		{
			// Expert and master each play a single star, whatever the count.
			star4.gameObject.SendMessage("PlayForward");
		}
		else if (mStageLevel == CCommonDefine.STAGELEVEL_TYPE_MASTER)
		{
			star5.gameObject.SendMessage("PlayForward");
		}
	}
	
	public void buttonClicked()
	{
		Debug.Log("확인");
		
		GameObject child = (GameObject) Instantiate(BirthPref, new Vector3(0,0,0), Quaternion.identity);
		
		// Found by object name right after instantiating, so the spawned prefab has to contain an
		// active object named Birth registration.
		CBirthRegistration birthRegistration = GameObject.Find("Birth registration").GetComponent<CBirthRegistration>();
		
		birthRegistration.stageId = stageId;

		// Parented under UI Root first, so the local position and scale set next are relative to
		// it.
		child.transform.parent = GameObject.Find("UI Root").transform;
		child.transform.localPosition = new Vector3(1,1,1);
		child.transform.localScale = new Vector3(1,1,1);
		
		Destroy(result);
	}
	
	public void GoToMap()
	{
		Application.LoadLevel("menuScene");
	}

	public void NextEpisode()
	{
		GA.API.Design.NewEvent("STAGE" + userInfo.getStageId() + " " + userInfo.getStageLevel() + " " + userInfo.getGameLevel() + " NextEpisode");

		// Beginner with two stars or fewer stops here with a popup and stays in this scene; every
		// other case sets the status to STAGE and loads the menu scene.
		if (mStageLevel == CCommonDefine.STAGELEVEL_TYPE_BEGINNER && mGetStar <= 2)
		{
			Debug.Log("POPUP");

			CErrorPage.PopUp("별 3개를 받으셔야 다음 에피소드로 넘어갈 수 있습니다.", "Default", this);

			return;
		}
		userInfo.status = "STAGE";
		Application.LoadLevel("menuScene");
		
		
	}

	/// <summary>
	/// Does the same as NextEpisode after its star check.
	/// </summary>
	public void errorBtn()
	{
		userInfo.status = "STAGE";
		Application.LoadLevel("menuScene");
		
	}
	
	public void SetAlpha()
	{
		button.alpha = 1;
		
		Debug.Log("set alpha");
	}
}
