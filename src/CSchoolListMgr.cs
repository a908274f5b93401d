/*
 * Runs a four-step school picker: school level, then region (addr1), then sub-region (addr2), then
 * the school itself. Each step fills the shared grid with buttons, and each button's CSchoolMgr
 * type (1 to 4) sends its click back to selectType, selectCity, selectAddr2 or selectSchool. The
 * choices build up in saveType, saveAddr1, saveAddr2, schoolIndex and schoolName, and each new
 * choice is posted to the same school API endpoint; coroutines parse the JSON reply and build the
 * next list. Clicking an earlier form clears that step and every later one, then reloads its list;
 * for level "04" the addr2 step is skipped. confirmSchool and confirmAlertSchool then submit the
 * chosen school and, on success, update UserInfo and show a reward popup.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using CMiniJSON;

public class CSchoolListMgr : MonoBehaviour {

	public GameObject schoolList;
	/// <summary>
	/// Made visible only in selectSchool, once a school is picked, and hidden again whenever a step
	/// is reopened or cancelled.
	/// </summary>
	public GameObject selectButtonObject;
	/// <summary>
	/// Blocking overlay, turned on before a request and turned off at the end of the coroutine that
	/// handles the reply, whether the request failed or not.
	/// </summary>
	public GameObject blackObject;
	/// <summary>
	/// Old buttons are removed through this field, but new ones are parented by looking up the
	/// object named SchoolGrid, so both must refer to the same object for the list to clear.
	/// </summary>
	public UIGrid grid;

	public CSchoolSelectForm selectForm1;	//초등학교 - 중학교
	public CSchoolSelectForm selectForm2;	//서울시 - 대전광역시
	public CSchoolSelectForm selectForm3;	//중원구 - 상설리
	public CSchoolSelectForm selectForm4;	//항곡초등학교 - ~~초
	
	/// <summary>
	/// Level code "01" to "04" set by selectType; an empty value means no level is chosen, which
	/// the guards in the selectFormNOnClick methods test.
	/// </summary>
	protected string saveType;
	protected string saveAddr1;
	protected string saveAddr2;

	protected string schoolName;
	/// <summary>
	/// Server id of the chosen school, kept as text; it is posted as schoolcode and compared
	/// against button indices.
	/// </summary>
	protected string schoolIndex;

	public GameObject blackScreenObject;
	public Transform messageScrollTransform;
	public UIPanel messageScrollPanel;

	// Use this for initialization
	void Start () 
	{
		// Without these assignments the fields would be null, and null != string.Empty is true, so
		// the guards in the selectFormNOnClick methods would pass before any choice was made.
		saveType = string.Empty;
		saveAddr1 = string.Empty;
		saveAddr2 = string.Empty;

		schoolName = string.Empty;
		schoolIndex = string.Empty;
	}
	
	// Update is called once per frame
	void Update () 
	{
	}

	//첫번째 버튼 선택 ( 학교 선택 )
	public void selectType(int index)
	{
		// Highlights the clicked level button in blue with white text and greys out the others,
		// before the grid is cleared further down.
		foreach(Transform child in grid.transform)
		{
			CSchoolMgr childMgr = child.gameObject.GetComponent<CSchoolMgr>();
			UISprite childSprite = child.gameObject.GetComponent<UISprite>();
			UILabel childLabel = child.gameObject.transform.FindChild("Title").GetComponent<UILabel>();

			Color labelColorN = new Color(1.000f, 1.000f, 1.000f);
			Color labelColorS = new Color(0.267f, 0.267f, 0.267f);

			// Compares both ints as text, which gives the same result as comparing the numbers
			// directly.
			if(childMgr.index.ToString() == index.ToString())
			{
				childSprite.spriteName = "ui_btn_b_1";
				childLabel.color = labelColorN;
			}
			else
			{
				childSprite.spriteName = "ui_btn_g_1";
				childLabel.color = labelColorS;
			}
		}

		blackObject.SetActive(true);

		selectForm1.SampleLabel.SetActive(false);
		selectForm1.label.gameObject.SetActive(true);
		selectForm1.edge.SetActive(false);

		// Maps the button position to the level code: 0 to "01", 1 to "02", 2 to "03", 3 to "04".
		// Any other index leaves both the label text and saveType as they were.
		if(index == 0)
		{
			selectForm1.label.text = "초등학교";
			saveType = "01";
		}
		else if(index == 1)
		{
			selectForm1.label.text = "중학교";
			saveType = "02";	
		}
		else if(index == 2)
		{
			selectForm1.label.text = "고등학교";
			saveType = "03";
		}
		else if(index == 3)
		{
			selectForm1.label.text = "대학교";
			saveType = "04";
		}

		// Marks form2 as the next step to fill while its region list loads.
		selectForm2.inside.SetActive(true);
		selectForm2.insideSelect.SetActive(false);
		selectForm2.edge.SetActive(true);

		foreach(Transform child in grid.transform)
		{
			Destroy(child.gameObject);
		}

		// Only the level is posted; the reply carries the addr1 region names.
		string url = MJCommonDefine.API_ADDR + MJCommonDefine.API_SCHOOL;
		
		WWWForm form = new WWWForm();
		form.AddField("type", saveType.ToString());
		
		WWW www = new WWW(url, form);
		StartCoroutine(WaitForCityRequest(www));
	}
	/// <summary>
	/// Yields until the request is done. On no transport error and error_code "000", it builds one
	/// type-2 button per addr1 string, using the list position as the index. Any other code leaves
	/// the grid empty.
	/// </summary>
	private IEnumerator WaitForCityRequest(WWW www)
	{
		while(!www.isDone)
		{
			yield return www;
		}
		
		if(www.error == null)
		{
			Debug.Log("result = " + www.text);
			
			Dictionary<string, object> jsonFullDic = (Dictionary<string, object>)Json.Deserialize(www.text);
			
			Dictionary<string, object> requestErrorDic = (Dictionary<string, object>)jsonFullDic["error"];

			if(requestErrorDic["error_code"].ToString() == "000")
			{
				List<object> requestAddr1 = (List<object>)jsonFullDic["addr1"];
				
				for(int i = 0; i < requestAddr1.Count; i ++)
				{
					GameObject schoolObject = (GameObject)Instantiate(Resources.Load(MJCommonDefine.SCHOOL_PREFAB_PATH), new Vector3(1,1,1), Quaternion.identity);
					// Prefixes the clone's name with its position, so the first button's name
					// begins with "0".
					schoolObject.name = i + schoolObject.name;
					// Assigning transform.parent keeps the world transform, so the local scale and
					// position are reset afterwards. Button i lands at y = -75 * i; for example,
					// the third button (i = 2) sits at -150.
					schoolObject.transform.parent = GameObject.Find("SchoolGrid").transform;
					schoolObject.transform.localScale = new Vector3(1,1,1);
					schoolObject.transform.localPosition = new Vector3(0 , 0 + i * -75 , 0);
					
					CSchoolMgr schoolMgr = schoolObject.GetComponent<CSchoolMgr>();
					schoolMgr.label.text = (string)requestAddr1[i];
					schoolMgr.type = 2;
					schoolMgr.index = i;


				}

				// Springs the MessageScroll panel to the fixed offset (66, 2, 0) with strength
				// 100, so each new list starts from the same scroll position.
				SpringPanel.Begin(GameObject.Find("MessageScroll") , new Vector3(66 , 2 , 0) , 100);
			}
		}
		else
		{
			Debug.Log("WWW Error : " + www.error);
		}
		
		blackObject.SetActive(false);
	}

	//두번째 버튼 선택 ( 인덱스 번호와 지명이 반환된다. )
	public void selectCity(int index, string addr1)
	{
		// The region name from the button label becomes saveAddr1 and is posted together with the
		// level.
		blackObject.SetActive(true);

		selectForm2.SampleLabel.SetActive(false);
		selectForm2.label.gameObject.SetActive(true);
		selectForm2.edge.SetActive(false);
		selectForm2.label.text = addr1;
		
		selectForm3.inside.SetActive(true);
		selectForm3.insideSelect.SetActive(false);
		selectForm3.edge.SetActive(true);

		foreach(Transform child in grid.transform)
		{
			Destroy(child.gameObject);
		}

		saveAddr1 = addr1;
		
		string url = MJCommonDefine.API_ADDR + MJCommonDefine.API_SCHOOL;
		
		WWWForm form = new WWWForm();
		form.AddField("type", saveType.ToString());
		form.AddField("addr1", addr1);
		
		WWW www = new WWW(url, form);

		// For level "04" the addr2 form is hidden and form4 is marked next. The reply is read as a
		// school list, and saveAddr2 stays empty.
		if(saveType == "04")
		{
			selectForm3.gameObject.SetActive(false);

			selectForm4.inside.SetActive(true);
			selectForm4.insideSelect.SetActive(false);
			selectForm4.edge.SetActive(true);
			
			StartCoroutine(WaitForSchoolRequest(www));
		}
		else
		{
			StartCoroutine(WaitForAddr2Request(www));
		}
	}
	/// <summary>
	/// Same flow as WaitForCityRequest, but it reads the "addr2" array and builds type-3 buttons.
	/// </summary>
	private IEnumerator WaitForAddr2Request(WWW www)
	{
		while(!www.isDone)
		{
			yield return www;
		}
		
		if(www.error == null)
		{
			Debug.Log("result = " + www.text);
			
			Dictionary<string, object> jsonFullDic = (Dictionary<string, object>)Json.Deserialize(www.text);
			
			Dictionary<string, object> requestErrorDic = (Dictionary<string, object>)jsonFullDic["error"];

			
			if(requestErrorDic["error_code"].ToString() == "000")
			{
				List<object> requestAddr2 = (List<object>)jsonFullDic["addr2"];
				
				for(int i = 0; i < requestAddr2.Count; i ++)
				{
					GameObject schoolObject = (GameObject)Instantiate(Resources.Load(MJCommonDefine.SCHOOL_PREFAB_PATH), new Vector3(1,1,1), Quaternion.identity);
					schoolObject.name = i + schoolObject.name;
					schoolObject.transform.parent = GameObject.Find("SchoolGrid").transform;
					schoolObject.transform.localScale = new Vector3(1,1,1);
					schoolObject.transform.localPosition = new Vector3(0 , 0 + i * -75 , 0);
					
					CSchoolMgr schoolMgr = schoolObject.GetComponent<CSchoolMgr>();
					schoolMgr.label.text = (string)requestAddr2[i];
					schoolMgr.type = 3;
					schoolMgr.index = i;
				}

				SpringPanel.Begin(GameObject.Find("MessageScroll") , new Vector3(66 , 2 , 0) , 100);
			}
		}
		else
		{
			Debug.Log("WWW Error : " + www.error);
		}
		
		blackObject.SetActive(false);
	}

	//세번째 버튼 선택 ( 인덱스 번호와 지명이 반환 )
	public void selectAddr2(int index, string addr2)
	{
		// Posts level, addr1 and addr2; the reply is handled as a school list.
		blackObject.SetActive(true);
		
		selectForm3.SampleLabel.SetActive(false);
		selectForm3.label.gameObject.SetActive(true);
		selectForm3.edge.SetActive(false);
		selectForm3.label.text = addr2;

		selectForm4.inside.SetActive(true);
		selectForm4.insideSelect.SetActive(false);
		selectForm4.edge.SetActive(true);

		foreach(Transform child in grid.transform)
		{
			Destroy(child.gameObject);
		}

		saveAddr2 = addr2;
		
		string url = MJCommonDefine.API_ADDR + MJCommonDefine.API_SCHOOL;
		
		WWWForm form = new WWWForm();
		form.AddField("type", saveType.ToString());
		form.AddField("addr1", saveAddr1);
		form.AddField("addr2", saveAddr2);
		
		WWW www = new WWW(url, form);
		StartCoroutine(WaitForSchoolRequest(www));
	}

	//학교 목록 요청 결과 ( 학교이름과 인덱스 번호가 반환 )
	private IEnumerator WaitForSchoolRequest(WWW www)
	{
		while(!www.isDone)
		{
			yield return www;
		}
		
		if(www.error == null)
		{
			Debug.Log("result = " + www.text);
			
			Dictionary<string, object> jsonFullDic = (Dictionary<string, object>)Json.Deserialize(www.text);
			
			Dictionary<string, object> requestErrorDic = (Dictionary<string, object>)jsonFullDic["error"];
			
			if(requestErrorDic["error_code"].ToString() == "000")
			{
				List<object> requestSchoolList = (List<object>)jsonFullDic["school"];
				
				for(int i = 0; i < requestSchoolList.Count; i ++)
				{
					GameObject schoolObject = (GameObject)Instantiate(Resources.Load(MJCommonDefine.SCHOOL_PREFAB_PATH), new Vector3(1,1,1), Quaternion.identity);
					schoolObject.name = i + schoolObject.name;
					schoolObject.transform.parent = GameObject.Find("SchoolGrid").transform;
					schoolObject.transform.localScale = new Vector3(1,1,1);
					schoolObject.transform.localPosition = new Vector3(0 , 0 + i * -75 , 0);
					
					CSchoolMgr schoolMgr = schoolObject.GetComponent<CSchoolMgr>();
					schoolMgr.type = 4;

					Dictionary<string, object> school = (Dictionary<string, object>)requestSchoolList[i];

					schoolMgr.label.text = school["name"].ToString();
					schoolMgr.index = int.Parse(school["id"].ToString());
				}

				SpringPanel.Begin(GameObject.Find("MessageScroll") , new Vector3(66 , 2 , 0) , 100);
			}
		}
		else
		{
			Debug.Log("WWW Error : " + www.error);
		}
		
		blackObject.SetActive(false);
	}

	//학교를 찾을 수 없을 때 나타나는 메시지
	public void closeMessageList()
	{
		// The alert is created at the origin without a parent. Its ReSelect and Close buttons call
		// back into reselect and close.
		GameObject schoolNotAlertObject = (GameObject)Instantiate(Resources.Load("Menu/Prefabs/SchoolNotAlert"), new Vector3(0,0,0), Quaternion.identity);
		
		grid.gameObject.SetActive(false);
	}

	//n차 재선택 버튼
	public void reselect()
	{
		// Shows the grid again, which closeMessageList hid, and then leaves through close.
		grid.gameObject.SetActive(true);
		close();
	}

	//나중에하기 버튼
	public void close()
	{
		// Destroys this picker 0.1 s later and switches the view to the world map through the
		// object named "View Mgr".
		Destroy(gameObject, 0.1f);

		ViewMgr view = GameObject.Find("View Mgr").GetComponent<ViewMgr>();
		view.ViewWorldMap();
	}

	public void goInfiniteGuide(){
		// Reached from the reward popup's rewardConfirm. It replaces this picker with the
		// infinite-mode guide, filled from the UserInfo score and ranking strings.
		Destroy(gameObject, 0.1f);

		UserInfo userInfo = GameObject.Find("GameInfo").GetComponent<UserInfo>();
		GameObject guidePrefab = (GameObject) Resources.Load(MJCommonDefine.INFINITE_MODE_GUIDE_PREFAB_PATH);
		GameObject guideObject = (GameObject)Instantiate(guidePrefab, new Vector3(0, 0, 0), Quaternion.identity);
		CInfiniteModeGuideMgr infiniteGuideMgr = guideObject.GetComponent<CInfiniteModeGuideMgr>();
		// The "#,0" format groups thousands, e.g. 1234567 shows as 1,234,567, and 0 shows as 0.
		infiniteGuideMgr.myPointLabel.text = int.Parse(userInfo.infiniteScore).ToString("#,0");
		// int.Parse throws if userRanking is not an integer; for example, "57" is shown inside the
		// ranking text as 57.
		infiniteGuideMgr.myPointRanking.text = "(유저랭킹 " + int.Parse(userInfo.userRanking).ToString("#,0") + "위)";
	}

	//인증하기 버튼
	public void confirmSchool()
	{
		// Opens the confirmation popup, whose confirm button calls confirmAlertSchool.
		GameObject schoolConfirmObject = (GameObject)Instantiate(Resources.Load("Menu/Prefabs/SchoolConfirmAlert"), new Vector3(0,0,0), Quaternion.identity);
		// The popup is parented under UI Root, then reset to a local position of zero and a scale
		// of one, because parenting keeps the world transform.
		schoolConfirmObject.transform.parent = GameObject.Find("UI Root").transform;
		schoolConfirmObject.transform.localPosition = new Vector3(0 , 0 , 0);
		schoolConfirmObject.transform.localScale = new Vector3(1,1,1);
		
		CSchoolAlert schoolPopup = schoolConfirmObject.GetComponent<CSchoolAlert>();
		schoolPopup.schoolLabel.text = schoolName;

		// The grid is hidden while the popup is open; on success WaitForSchoolConfirm hides it
		// again.
		grid.gameObject.SetActive(false);	
	}

	//학교 인증하기 버튼 누를 시 나타나는 알람창의 예 버튼
	public void confirmAlertSchool()
	{
		blackObject.SetActive(true);

		string url = MJCommonDefine.API_ADDR + MJCommonDefine.API_SCHOOL;
		
		WWWForm form = new WWWForm();
		// Posts the stored user id, or "empty" when PlayerPrefs has none, together with the chosen
		// school id; no type field is sent.
		form.AddField("userid", PlayerPrefs.GetString("USERID" , "empty"));
		form.AddField("schoolcode", schoolIndex);
		
		WWW www = new WWW(url, form);
		StartCoroutine(WaitForSchoolConfirm(www));
	}

	//네번째 선택지 선택 ( 학교이름과 인덱스 번호가 반환 )
	public void selectSchool(string school_index, string school)
	{
		selectForm4.SampleLabel.SetActive(false);
		selectForm4.label.gameObject.SetActive(true);
		selectForm4.edge.SetActive(false);
		selectForm4.label.text = school;
		
		schoolIndex = school_index;
		schoolName = school;

		selectButtonObject.SetActive(true);

		foreach(Transform child in grid.transform)
		{
			CSchoolMgr childMgr = child.gameObject.GetComponent<CSchoolMgr>();
			UISprite childSprite = child.gameObject.GetComponent<UISprite>();
			UILabel childLabel = child.gameObject.transform.FindChild("Title").GetComponent<UILabel>();
			
			Color labelColorN = new Color(1.000f, 1.000f, 1.000f);
			Color labelColorS = new Color(0.267f, 0.267f, 0.267f);

			if(childMgr.index.ToString() == school_index)
			{
				childSprite.spriteName = "ui_btn_b_1";
				childLabel.color = labelColorN;
			}
			else
			{
				childSprite.spriteName = "ui_btn_g_1";
				childLabel.color = labelColorS;
			}
		}
	}

	//첫번째 선택지 버튼
	public void selectForm1OnClick()
	{
		// Acts only once a level is chosen. It resets all four forms to their placeholder state
		// and clears every saved choice.
		if(saveType != string.Empty)
		{
			selectButtonObject.SetActive(false);

			selectForm1.SampleLabel.SetActive(true);
			selectForm1.label.gameObject.SetActive(false);
			selectForm1.edge.SetActive(true);
			selectForm1.label.text = string.Empty;

			saveType = string.Empty;

			selectForm2.SampleLabel.SetActive(true);
			selectForm2.inside.SetActive(false);
			selectForm2.insideSelect.SetActive(true);
			selectForm2.edge.SetActive(false);
			selectForm2.label.gameObject.SetActive(false);

			saveAddr1 = string.Empty;

			
			// form3 may have been hidden by a level "04" selection, so it is shown again here.
			selectForm3.gameObject.SetActive(true);
			selectForm3.SampleLabel.SetActive(true);
			selectForm3.inside.SetActive(false);
			selectForm3.insideSelect.SetActive(true);
			selectForm3.edge.SetActive(false);
			selectForm3.label.gameObject.SetActive(false);
			
			saveAddr2 = string.Empty;

			selectForm4.SampleLabel.SetActive(true);
			selectForm4.inside.SetActive(false);
			selectForm4.insideSelect.SetActive(true);
			selectForm4.edge.SetActive(false);
			selectForm4.label.gameObject.SetActive(false);

			schoolIndex = string.Empty;
			schoolName = string.Empty;
			
			foreach(Transform child in grid.transform)
			{
				Destroy(child.gameObject);
			}


			// Rebuilds the four level buttons locally, with no request; positions 0 to 3 match the
			// code mapping in selectType.
			for(int i = 0; i < 4; i ++)
			{
				GameObject schoolObject = (GameObject)Instantiate(Resources.Load(MJCommonDefine.SCHOOL_PREFAB_PATH), new Vector3(1,1,1), Quaternion.identity);
				schoolObject.name = i + schoolObject.name;
				schoolObject.transform.parent = GameObject.Find("SchoolGrid").transform;
				schoolObject.transform.localScale = new Vector3(1,1,1);
				schoolObject.transform.localPosition = new Vector3(0 , 0 + i * -75 , 0);
				
				CSchoolMgr schoolMgr = schoolObject.GetComponent<CSchoolMgr>();

				if(i == 0)
				{
					schoolMgr.label.text = "초등학교";
				}
				else if(i == 1)
				{
					schoolMgr.label.text = "중학교";
				}
				else if(i == 2)
				{
					schoolMgr.label.text = "고등학교";
				}
				else if(i == 3)
				{
					schoolMgr.label.text = "대학교";
				}

				schoolMgr.type = 1;
				schoolMgr.index = i;
			}

			SpringPanel.Begin(GameObject.Find("MessageScroll") , new Vector3(66 , 2 , 0) , 100);
		}
	}

	//두번째 선택지 버튼
	public void selectForm2OnClick()
	{
		// Needs a level and a region. It clears the region and everything after it, then
		// re-requests the region list using only the level.
		if(saveType != string.Empty && saveAddr1 != string.Empty)
		{
			selectButtonObject.SetActive(false);
			blackObject.SetActive(true);

			selectForm2.SampleLabel.SetActive(true);
			selectForm2.label.gameObject.SetActive(false);
			selectForm2.edge.SetActive(true);

			saveAddr1 = string.Empty;

			// form3 is reshown only for levels other than "04", so the addr2 step stays hidden for
			// that level.
			if(saveType != "04")
			{
				selectForm3.gameObject.SetActive(true);
			}

			selectForm3.SampleLabel.SetActive(true);
			selectForm3.inside.SetActive(false);
			selectForm3.insideSelect.SetActive(true);
			selectForm3.edge.SetActive(false);
			selectForm3.label.gameObject.SetActive(false);
			
			saveAddr2 = string.Empty;

			selectForm4.SampleLabel.SetActive(true);
			selectForm4.inside.SetActive(false);
			selectForm4.insideSelect.SetActive(true);
			selectForm4.edge.SetActive(false);
			selectForm4.label.gameObject.SetActive(false);

			schoolIndex = string.Empty;
			schoolName = string.Empty;

			foreach(Transform child in grid.transform)
			{
				Destroy(child.gameObject);
			}

			string url = MJCommonDefine.API_ADDR + MJCommonDefine.API_SCHOOL;
			
			WWWForm form = new WWWForm();
			form.AddField("type", saveType.ToString());
			
			WWW www = new WWW(url, form);
			StartCoroutine(WaitForCityRequest(www));
		}
	}
	
	//세번째 선택지 버튼
	public void selectForm3OnClick()
	{
		// Needs level, region and sub-region. It clears the sub-region and school, then reposts
		// level and region; the reply is read as an addr2 list, or as a school list for level
		// "04".
		if(saveType != string.Empty && saveAddr1 != string.Empty && saveAddr2 != string.Empty)
		{
			selectButtonObject.SetActive(false);
			blackObject.SetActive(true);

			selectForm3.SampleLabel.SetActive(true);
			selectForm3.label.gameObject.SetActive(false);
			selectForm3.edge.SetActive(true);

			saveAddr2 = string.Empty;

			selectForm4.SampleLabel.SetActive(true);
			selectForm4.inside.SetActive(false);
			selectForm4.insideSelect.SetActive(true);
			selectForm4.edge.SetActive(false);
			selectForm4.label.gameObject.SetActive(false);

			schoolIndex = string.Empty;
			schoolName = string.Empty;

			foreach(Transform child in grid.transform)
			{
				Destroy(child.gameObject);
			}

			string url = MJCommonDefine.API_ADDR + MJCommonDefine.API_SCHOOL;
			
			WWWForm form = new WWWForm();
			form.AddField("type", saveType.ToString());
			form.AddField("addr1", saveAddr1);
			
			WWW www = new WWW(url, form);
			
			if(saveType == "04")
			{
				selectForm3.gameObject.SetActive(false);

				selectForm4.inside.SetActive(true);
				selectForm4.insideSelect.SetActive(false);
				selectForm4.edge.SetActive(true);

				StartCoroutine(WaitForSchoolRequest(www));
			}
			else
			{
				StartCoroutine(WaitForAddr2Request(www));
			}
		}
	}

	//네번째 선택지 버튼
	public void selectForm4OnClick()
	{
		// Needs all choices, including a school. It clears only the school and re-requests the
		// school list with all three address fields.
		if(saveType != string.Empty && saveAddr1 != string.Empty && saveAddr2 != string.Empty && schoolIndex != string.Empty)
		{
			blackObject.SetActive(true);

			selectButtonObject.SetActive(false);
			
			selectForm4.SampleLabel.SetActive(true);
			selectForm4.label.gameObject.SetActive(false);
			selectForm4.edge.SetActive(true);

			schoolIndex = string.Empty;
			schoolName = string.Empty;

			foreach(Transform child in grid.transform)
			{
				Destroy(child.gameObject);
			}

			string url = MJCommonDefine.API_ADDR + MJCommonDefine.API_SCHOOL;
			
			WWWForm form = new WWWForm();
			form.AddField("type", saveType.ToString());
			form.AddField("addr1", saveAddr1);
			form.AddField("addr2", saveAddr2);
			
			WWW www = new WWW(url, form);
			StartCoroutine(WaitForSchoolRequest(www));
		}
	}

	/// <summary>
	/// On error_code "000" it reads schoolcode, schoolname and rewardjewelry from inside the
	/// "error" object, not the top level. It stores them in UserInfo, adds the jewels and opens the
	/// reward popup. Any other code shows nothing, and the overlay is still hidden at the end.
	/// </summary>
	private IEnumerator WaitForSchoolConfirm(WWW www)
	{
		while(!www.isDone)
		{
			yield return www;
		}
		
		if(www.error == null)
		{
			Debug.Log("result = " + www.text);
			
			Dictionary<string, object> jsonFullDic = (Dictionary<string, object>)Json.Deserialize(www.text);
			
			Dictionary<string, object> requestErrorDic = (Dictionary<string, object>)jsonFullDic["error"];
			
			if(requestErrorDic["error_code"].ToString() == "000")
			{
				UserInfo userInfo = GameObject.Find("GameInfo").GetComponent<UserInfo>();
				userInfo.schoolCode = requestErrorDic["schoolcode"].ToString();
				userInfo.schoolName = requestErrorDic["schoolname"].ToString();
				// rewardjewelry must parse as an int, or the coroutine stops here before the
				// reward popup appears.
				userInfo.addJewelry(int.Parse(requestErrorDic["rewardjewelry"].ToString()));

				GameObject schoolRewardObject = (GameObject)Instantiate(Resources.Load("Menu/Prefabs/SchoolConfirmReward"), new Vector3(0,0,0), Quaternion.identity);
				schoolRewardObject.transform.parent = GameObject.Find("UI Root").transform;
				schoolRewardObject.transform.localPosition = new Vector3(0 , 0 , 0);
				schoolRewardObject.transform.localScale = new Vector3(1,1,1);

				grid.gameObject.SetActive(false);
			}
		}
		else
		{
			Debug.Log("WWW Error : " + www.error);
		}
		
		blackObject.SetActive(false);
	}

	//X버튼
	public void cancelSchool()
	{
		// Performs the same full reset as selectForm1OnClick, but with no guard and no SpringPanel
		// call, so it works even before any choice is made.
		selectButtonObject.SetActive(false);

		selectForm1.SampleLabel.SetActive(true);
		selectForm1.label.gameObject.SetActive(false);
		selectForm1.edge.SetActive(true);
		selectForm1.label.text = string.Empty;
		
		saveType = string.Empty;
		
		selectForm2.SampleLabel.SetActive(true);
		selectForm2.inside.SetActive(false);
		selectForm2.insideSelect.SetActive(true);
		selectForm2.edge.SetActive(false);
		selectForm2.label.gameObject.SetActive(false);
		
		saveAddr1 = string.Empty;
		
		
		selectForm3.gameObject.SetActive(true);
		selectForm3.SampleLabel.SetActive(true);
		selectForm3.inside.SetActive(false);
		selectForm3.insideSelect.SetActive(true);
		selectForm3.edge.SetActive(false);
		selectForm3.label.gameObject.SetActive(false);
		
		saveAddr2 = string.Empty;
		
		selectForm4.SampleLabel.SetActive(true);
		selectForm4.inside.SetActive(false);
		selectForm4.insideSelect.SetActive(true);
		selectForm4.edge.SetActive(false);
		selectForm4.label.gameObject.SetActive(false);
		
		schoolIndex = string.Empty;
		schoolName = string.Empty;
		
		foreach(Transform child in grid.transform)
		{
			Destroy(child.gameObject);
		}
		
		
		// Rebuilds the type-1 level buttons; their index goes to selectType, which maps it to
		// codes "01" to "04".
		for(int i = 0; i < 4; i ++)
		{
			GameObject schoolObject = (GameObject)Instantiate(Resources.Load(MJCommonDefine.SCHOOL_PREFAB_PATH), new Vector3(1,1,1), Quaternion.identity);
			schoolObject.name = i + schoolObject.name;
			schoolObject.transform.parent = GameObject.Find("SchoolGrid").transform;
			schoolObject.transform.localScale = new Vector3(1,1,1);
			schoolObject.transform.localPosition = new Vector3(0 , 0 + i * -75 , 0);
			
			CSchoolMgr schoolMgr = schoolObject.GetComponent<CSchoolMgr>();
			
			if(i == 0)
			{
				schoolMgr.label.text = "초등학교";
			}
			else if(i == 1)
			{
				schoolMgr.label.text = "중학교";
			}
			else if(i == 2)
			{
				schoolMgr.label.text = "고등학교";
			}
			else if(i == 3)
			{
				schoolMgr.label.text = "대학교";
			}
			
			schoolMgr.type = 1;
			schoolMgr.index = i;
		}
	}

	//물음표 버튼
	public void clickQuestionMark()
	{
		// Opens the help popup under UI Root at a local position of zero and a scale of one; its
		// own buttons close it or open the detail page.
		Object questionAlertPrefab = Resources.Load("Menu/Prefabs/schoolQuestionAlert");
		GameObject questionAlertObject = (GameObject)Instantiate(questionAlertPrefab, new Vector3(0,0,0), Quaternion.identity);
		questionAlertObject.transform.parent = GameObject.Find("UI Root").transform;
		questionAlertObject.transform.localPosition = new Vector3(0 , 0 , 0);
		questionAlertObject.transform.localScale = new Vector3(1,1,1);
	}
}
