using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CTutorialManager : MonoBehaviour 
{
	public enum TUTORIAL_STATE
	{
		INTRO = 0,               // 튜토리얼 인트로
		HERO_MOVE,               // 주인공 이동 방법 튜토리얼
		HOTOTO_BUILD,            // 이동이 가능한 영역에 호또 건축 튜토리얼
		GAME_START,              // 전투 준비 튜토리얼
		HOTOTO_UPGRADE,          // 호또 로얄 벌레 업그레이드 튜토리얼
		REDWOOD_SKILL1,          // 붉은나무 스킬1 튜토리얼
		REDWOOD_SKILL2,          // 붉은나무 스킬2 튜토리얼
		ADD_HOTOTO,              // 추가 호또 건축 튜토리얼
		BABY_SHIELD,             // 탄생의 나무 쉴드 튜토리얼
		COMPLATED                // 튜토리얼 종료
	};

	
	//튜토리얼 팝업 메니져
	protected CTutorialPopupMgr popupManager;
	
	// 게임 팩토리 (stage0 Game Modules)
	protected GameObject gameModules;  
	
	// 아군,적군 포지션 팩토리
	protected CPositionFactory positionFactory; 
	
	// 호또 팩토리 
	protected CTreePeopleFactory treePeopleFactory;
	
	// 스테이지에 배치한 튜토리얼 정보들
	protected CStageInfo stageInfo; 
	
	// 웨이브 정보
	protected CGameLevel gameLevel;
	
	// 게임시작 버튼
	protected GameObject gameStartButton;
	
	// 화살표 객체들을 담을 게임 객체
	protected GameObject gameObjects;

	// 위 방향 가리키는 튜토리얼 화살표
	protected Object topArrow;

	// 아래 방향 가리키는 튜토리얼 화살표
	protected Object bottomArrow;

	// NGUI 아래 방향 가리키는 튜토리얼 화살표
	protected Object nguiBottomArrow;
	
	// 텍스트 창 객체
	protected GameObject textPopup;
	
	
	// 튜토리얼 다이얼로그 정보
	protected Dictionary<string, List<CPopupInfo>> tutorialPopupListMap;
	
	// 현재 튜토리얼 단계 
	public TUTORIAL_STATE tutorialState;
	
	protected static string FOXY_DESCRIPTION_PATH = "Stage/Sprites/Tutorials/Popup/TreePeople/foxy_popup_image";
	protected static string TOYA_DESCRIPTION_PATH = "Stage/Sprites/Tutorials/Popup/TreePeople/toya_popup_image";
	protected static string HOTOTO_DESCRIPTION_PATH = "Stage/Sprites/Tutorials/Popup/TreePeople/hototo_popup_image";
	protected static string SOPHY_DESCRIPTION_PATH = "Stage/Sprites/Tutorials/Popup/TreePeople/sophy_popup_image";

	void Start () 
	{
		//게임모듈 찾기 
		gameModules = GameObject.Find("GameModules");
		// All factories live on the GameModules object; Find returns null if it is absent or
		// inactive, and these lookups then throw.
		popupManager = gameModules.GetComponent < CTutorialPopupMgr > ();
		positionFactory = gameModules.GetComponent<CPositionFactory>();
		treePeopleFactory = gameModules.GetComponent<CTreePeopleFactory>();
		stageInfo = GameObject.Find("GameStageInfo").GetComponent<CStageInfo>();
		gameLevel = gameModules.GetComponent<CGameLevel>();
		gameObjects = GameObject.Find("GameObjects");
		
		// 게임 시작 버튼 찾기
		gameStartButton = GameObject.Find("Anchor-StartButton");
		
		// 화살표 리소스 가져오기
		topArrow = Resources.Load(CCommonDefine.TUTORIAL_TOP_ARROW_PATH);
		bottomArrow = Resources.Load(CCommonDefine.TUTORIAL_BOTTOM_ARROW_PATH);		
		nguiBottomArrow = Resources.Load(CCommonDefine.TUTORIAL_NGUI_BOTTOM_ARROW_PATH);
		
		// 다이얼로그 정보 초기화
		tutorialPopupListMap = new Dictionary<string, List<CPopupInfo>>();
		// Each dialogue key maps to its ordered list of pages; keys must be unique, as
		// Dictionary.Add throws on a duplicate.
		List<CPopupInfo> popupInfoList = null;
		
		/*** 트리 피플 설명 팝업 ***/
		// 폭시	
		popupInfoList = new List<CPopupInfo>();
		// The first page of each tree-people description has no image path; the second carries the
		// picture.
		popupInfoList.Add(new CPopupInfo("Foxy", string.Empty, Localization.Get("FOXY_DESCRIPTION_MSG_1")));
		popupInfoList.Add(new CPopupInfo("Foxy",FOXY_DESCRIPTION_PATH, Localization.Get("FOXY_DESCRIPTION_MSG_2")));
		tutorialPopupListMap.Add("Foxy", popupInfoList);
		
		// 토이야
		popupInfoList = new List<CPopupInfo>();
		popupInfoList.Add(new CPopupInfo("Toya", string.Empty, Localization.Get("TOYA_DESCRIPTION_MSG_1")));
		popupInfoList.Add(new CPopupInfo("Toya", TOYA_DESCRIPTION_PATH, Localization.Get("TOYA_DESCRIPTION_MSG_2")));
		tutorialPopupListMap.Add("Toya", popupInfoList);
		
		// 호또
		popupInfoList = new List<CPopupInfo>();
		popupInfoList.Add(new CPopupInfo("Hototo", string.Empty, Localization.Get("HOTOTO_DESCRIPTION_MSG_1")));
		popupInfoList.Add(new CPopupInfo("Hototo", HOTOTO_DESCRIPTION_PATH, Localization.Get("HOTOTO_DESCRIPTION_MSG_2")));
		tutorialPopupListMap.Add("Hototo", popupInfoList);
		
		// 소피
		popupInfoList = new List<CPopupInfo>();
		popupInfoList.Add(new CPopupInfo("Sophy", string.Empty, Localization.Get("SOPHY_DESCRIPTION_MSG_1")));
		popupInfoList.Add(new CPopupInfo("Sophy", SOPHY_DESCRIPTION_PATH, Localization.Get("SOPHY_DESCRIPTION_MSG_2")));
		tutorialPopupListMap.Add("Sophy", popupInfoList);
		
		// 튜토리얼 인트로
		popupInfoList = new List<CPopupInfo>();
		popupInfoList.Add(new CPopupInfo("Baby_Sad", string.Empty, Localization.Get("START_TUTORIAL_INTRO_MSG_1")));
		popupInfoList.Add(new CPopupInfo("RedWood", string.Empty, Localization.Get("START_TUTORIAL_INTRO_MSG_2")));
		// "Intro" and the other keys here must match the names passed to OpenTutorialDialogue and
		// to TutorialStepComplated.
		tutorialPopupListMap.Add("Intro", popupInfoList);	

		// 호또 빌드 튜토리얼
		popupInfoList = new List<CPopupInfo>();
		popupInfoList.Add(new CPopupInfo("Hototo", string.Empty, Localization.Get("START_TUTORIAL_HOTOTOBUILD_MSG_1")));
		tutorialPopupListMap.Add("HototoBuild", popupInfoList);
		
		// 호또 업그레이드 튜토리얼

		popupInfoList = new List<CPopupInfo>();
		popupInfoList.Add(new CPopupInfo("Hototo", string.Empty, Localization.Get("START_TUTORIAL_HOTOTOUPGRADE_MSG_1")));
		tutorialPopupListMap.Add("HototoUpgrade", popupInfoList);
		
		
		// 붉은 나무 스킬1 튜토리얼
		
		popupInfoList = new List<CPopupInfo>();
		popupInfoList.Add(new CPopupInfo("RedWood", string.Empty, Localization.Get("START_TUTORIAL_REDWOODSKILL_MSG_1")));
		tutorialPopupListMap.Add("RedWoodSkill1", popupInfoList);
		
		// 붉은 나무 스킬2 튜토리얼	
		popupInfoList = new List<CPopupInfo>();
		popupInfoList.Add(new CPopupInfo("RedWood", string.Empty, Localization.Get("START_TUTORIAL_REDWOODSKILL_MSG_2")));
		tutorialPopupListMap.Add("RedWoodSkill2", popupInfoList);

		// 호또 추가 건축 튜토리얼
		
		popupInfoList = new List<CPopupInfo>();
		popupInfoList.Add(new CPopupInfo("RedWood", string.Empty, Localization.Get("START_TUTORIAL_ADDHOTOTO_MSG_1")));
		tutorialPopupListMap.Add("AddHototo", popupInfoList);

		
		// 쉴드나무 튜토리얼
		popupInfoList = new List<CPopupInfo>();
		popupInfoList.Add(new CPopupInfo("Baby_Brave", string.Empty, Localization.Get("START_TUTORIAL_BABYSHIELD_MSG_1")));
		tutorialPopupListMap.Add("BabyShield", popupInfoList);
		
		// 마무리 멘트 튜토리얼
		popupInfoList = new List<CPopupInfo>();
		popupInfoList.Add(new CPopupInfo("RedWood", string.Empty, Localization.Get("END_TUTORIAL_COMPLATED_MSG_1")));
		popupInfoList.Add(new CPopupInfo("RedWood", string.Empty, Localization.Get("END_TUTORIAL_COMPLATED_MSG_2")));
		tutorialPopupListMap.Add("Ending", popupInfoList);
	}

	void Update () 
	{
		
	}


	/**
	 *  처음 시작 지역이 튜토리얼 스테이지 인지 확인 
	 */
	public bool IsNotTutorialStage()
	{
		// Only the stage named "stage0" runs the tutorial; every public step returns early
		// elsewhere.
		if(stageInfo.stageName != "stage0")
		{
			return true;	
		}
		
		return false;
	}
	
	/* 튜토리얼 Introduce Popup */
	public void ShowTutorialIntoroPopup()
	{
		Debug.Log("Start Tutorial Intro 실행!!");
		List<CPopupInfo> popupInfoList = tutorialPopupListMap["Intro"];
		// The dialogue reports its name back to this object, which TutorialStepComplated uses to
		// pick the next step.
		popupManager.OpenTutorialDialogue(popupInfoList, "Intro", this.gameObject, 0.0f);
	}	
	
	/*************************************
	 * 튜토리얼 단계별 시작 
	 *************************************/

	/* 튜토리얼 시작 */
	public void StartTutorial()
	{
		if(IsNotTutorialStage())
		{
			return;
		}
		
		// Clears any leftover arrows and text before the intro.
		DestroyAllTutorialObjects();
		ShowTutorialIntoroPopup();
	}
	
	
	
	/* 튜토리얼 단계 종료 처리   */
	public void TutorialStepComplated(string tutorial_step_name)
	{
		if(IsNotTutorialStage())
		{
			return;
		}
		
		Debug.Log("Dialog Name : "+tutorial_step_name);
		// 처음 시작 부분
		if(tutorial_step_name == "Intro")
		{
			// 주인공 이동 튜토리얼 시작 
			StartTutorialMoveHero();
		}
		// 호또로얄 빌드
		else if(tutorial_step_name == "HototoBuild")
		{
			// 호또로얄 빌드 시작 1 (이동이 가능한 영역에 빌드)
			StartTutorialHototoBuild1();
		}
		// 호또로얄 업그레이드 
		else if(tutorial_step_name == "HototoUpgrade")
		{
			StartTutorialHototoUpgrade1();
		}
		// 붉은 나무 스킬1 튜토리얼
		else if(tutorial_step_name == "RedWoodSkill1")
		{
			GameObject skill1Button = GameObject.FindGameObjectWithTag("Skill1Button");
			// The cover child of the skill button is told to run DoDestroy with the skill name
			// once the dialogue closes.
			skill1Button.transform.FindChild("SkillButtonCover").SendMessage("DoDestroy", "Skill1");
			
		}
		// 붉은 나무 스킬2 튜토리얼
		else if(tutorial_step_name == "RedWoodSkill2")
		{
			GameObject skill2Button = GameObject.FindGameObjectWithTag("Skill2Button");
			skill2Button.transform.FindChild("SkillButtonCover").SendMessage("DoDestroy", "Skill2");
			
		}
		// 추가 호또 건축
		else if(tutorial_step_name == "AddHototo")
		{
			// 추가 호또 건축 튜토리얼 시작
			StartTutorialAddHototoBuild();
		}
		// 쉴드 나무 
		else if(tutorial_step_name == "BabyShield")
		{
			StartTutorialBabyShield1();
		}
	}


	/*****************************
	 * 이동 튜토리얼 
	 *****************************/
	
	/* 이동 튜토리얼 단계 시작   */
	public void StartTutorialMoveHero()
	{
		if(IsNotTutorialStage())
		{
			return;
		}
		
		DestroyAllTutorialObjects();
		
		tutorialState = TUTORIAL_STATE.HERO_MOVE;
		
		// 이동이 가능한 포지션  
		foreach(KeyValuePair<string, GameObject> position in positionFactory.heroPositionsMap)
		{
			Debug.Log("position id : "+ position.Key.ToString());
			// The hero's own start position gets no arrow; only other hero positions are pointed
			// at.
			if(position.Key.ToString() == "hero-1")
			{
			}
			else
			{
				// Arrows sit one unit above each target position and are parented to the shared
				// GameObjects container.
				Vector3 tutorialArrowPostion = new Vector3(position.Value.transform.position.x, position.Value.transform.position.y + 1.0f, position.Value.transform.position.z);
				CreateBottomArrow(gameObjects, tutorialArrowPostion);
			}
		}
		
		// 튜토리얼 설명 팝업 
		textPopup = popupManager.OpenTutorialText(Localization.Get("START_TUTORIAL_HEROMOVE_TEXT_1"), "MoveHero", this.gameObject, 0.0f);
	}

	/* 이동 튜토리얼 종료 */
	public void EndTutorialMoveHero()
	{
		if(IsNotTutorialStage())
		{
			return;
		}
		
		if(tutorialState != TUTORIAL_STATE.HERO_MOVE)
		{
			return;
		}
		
		DestroyAllTutorialObjects();
		
		ShowTutorialHototoBuildPopup();
	}


	/************************************
	 *  호또 빌드 튜토리얼  
	 ************************************/

	/* 호또 빌드 튜토리얼 시작 
	 * 	1. 이동이 가능한 영역에 호또 건축하기 
	 *  2. "구매하기"로  호또 건축하기  
	 */
	
	public void ShowTutorialHototoBuildPopup()
	{
		if(IsNotTutorialStage())
		{
			return;
		}
		
		tutorialState = TUTORIAL_STATE.HOTOTO_BUILD;
		
		// Resources are set to a fixed amount on entering the build step rather than added to, so
		// repeated calls never stack.
		stageInfo.leaveCount = 70;
		
		StartCoroutine("ShowTutorialHototoBuildPopupCoroutine");
	}
	
	// 1초 뒤에 팝업 띄우기 	
	private IEnumerator ShowTutorialHototoBuildPopupCoroutine()
	{
		// The dialogue appears one second after the state changes, so the build state is already
		// set while the player waits.
		yield return new WaitForSeconds(1.0f);
		
		List<CPopupInfo> popupInfoList = tutorialPopupListMap["HototoBuild"];
		
		popupManager.OpenTutorialDialogue(popupInfoList, "HototoBuild", this.gameObject, 0.0f);
	}


	/* 호또로얄 빌드 튜토리얼 시작 1 (이동이 가능한 영역에 빌드)
	 *  -. 튜토리얼 화살표로 이동이 가능한 영역 알려주기 
	 */
	public void StartTutorialHototoBuild1()
	{
		if(IsNotTutorialStage())
		{
			return;
		}
		
		if(tutorialState != TUTORIAL_STATE.HOTOTO_BUILD)
		{
			return;
		}
		
		// 튜토리얼 객체 삭제 
		if(textPopup != null)
		{
			DestroyTutorialArrowObjects();
		}
		else
		{
			DestroyAllTutorialObjects();	
		}
		
		
		foreach(KeyValuePair<string, GameObject> position in positionFactory.treePeoplePositionsMap)
		{			
			Vector3 tutorialArrowPostion = new Vector3(position.Value.transform.position.x, position.Value.transform.position.y + 1.0f, position.Value.transform.position.z);
			CreateBottomArrow(gameObjects, tutorialArrowPostion);
		}
		
		if(textPopup != null)
		{
			textPopup.GetComponent<CTutorialText>().SetText(Localization.Get("START_TUTORIAL_HOTOTOBUILD_TEXT_1"));
		}
		else
		{
			// 튜토리얼 설명 팝업 
			textPopup = popupManager.OpenTutorialText(Localization.Get("START_TUTORIAL_HOTOTOBUILD_TEXT_1"), "HototoBuild", this.gameObject, 0.0f);
		}
	}

	/* 호또로얄 빌드 튜토리얼 종료 1 (이동이 가능한 영역에 빌드) */
	public void EndTutorialHototoBuild1()
	{
		if(IsNotTutorialStage())
		{
			return;
		}
		
		if(tutorialState != TUTORIAL_STATE.HOTOTO_BUILD)
		{
			return;
		}
		
		DestroyAllTutorialObjects();
	}

	/* 호또로얄 빌드 튜토리얼 시작 2 ("구매하기"로  호또 건축하기)  
	 *  -. 튜토리얼 화살표로 메뉴 버튼 위치 알려주기 
	 */
	public void StartTutorialHototoBuild2(GameObject menu)
	{
		if(IsNotTutorialStage())
		{
			return;
		}

		if(tutorialState != TUTORIAL_STATE.HOTOTO_BUILD)
		{
			return;
		}
		
		// 튜토리얼 객체 삭제 
		DestroyAllTutorialObjects();
		
		// Offset left by one and up by two units from the menu so the arrow points at the build
		// button.
		Vector3 tutorialArrowPostion = new Vector3(menu.transform.position.x - 1.0f, menu.transform.position.y + 2.0f, menu.transform.position.z );
		CreateBottomArrow(menu, tutorialArrowPostion);
	}
	
	/* 호또로얄 빌드 튜토리얼 종료 2 (이동이 가능한 영역에 빌드) */
	public void EndTutorialHototoBuild2()
	{
		if(IsNotTutorialStage())
		{
			return;
		}
		
		if(tutorialState != TUTORIAL_STATE.HOTOTO_BUILD)
		{
			return;
		}
		
		DestroyAllTutorialObjects();
		
		// 게임 시작 전쟁 준비 시작 
		StartTutorialWarStart();	
	}
	

	/***************************
	 * 전쟁 준비 튜토리얼 
	 ***************************/

	/* 전쟁 준비 튜토리얼 시작  */
	public void StartTutorialWarStart()
	{
		if(IsNotTutorialStage())
		{
			return;
		}
		
		tutorialState = TUTORIAL_STATE.GAME_START;
		
		DestroyAllTutorialObjects();
		
		// 전쟁 시작 버튼 활성화 
 		gameStartButton.SendMessage("SetStartButtonEnable", true);
		
		// 전쟁 시작 버튼 알려주기
		CreateNGUIBottomArrow(gameStartButton, new Vector3(0.0f, 80.0f, 0.0f) );
	}
	
	/* 전쟁 준비 튜토리얼 종료  */
	public void EndTutorialWarStart()
	{
		if(IsNotTutorialStage())
		{
			return;
		}
	}


	/********************************
	 *  호또로얄 업그레이드 튜토리얼 
	 ********************************/
	
	/* 호또로얄 업그레이드 튜토리얼 - 트리피플 선택 */
	public void ShowTutorialHototoUpgradePopup()
	{
		// No stage check here, unlike the other step methods, so this changes state on any stage.
		tutorialState = TUTORIAL_STATE.HOTOTO_UPGRADE;
		
		List<CPopupInfo> popupInfoList = tutorialPopupListMap["HototoUpgrade"];
		
		popupManager.OpenTutorialDialogue(popupInfoList, "HototoUpgrade", this.gameObject, 0.0f);
	}

	/* 호또로얄 업그레이드 튜토리얼 시작 1   */
	public void StartTutorialHototoUpgrade1()
	{
		if(IsNotTutorialStage())
		{
			return;
		}
		
		if(tutorialState != TUTORIAL_STATE.HOTOTO_UPGRADE)
		{
			return;
		}
		
		// 튜토리얼 객체 삭제 
		if(textPopup != null)
		{
			DestroyTutorialArrowObjects();
		}
		else
		{
			DestroyAllTutorialObjects();
		}
		
		// Sets, not adds, the resource count before the upgrade step.
		stageInfo.leaveCount = 110;
		
		// 튜토리얼 아래 방향 화살표 생성 (하나만 생성)
		foreach(KeyValuePair<string, GameObject> treePeople in treePeopleFactory.GetTreePeopleMap())
		{
			Vector3 tutorialArrowPostion = new Vector3(treePeople.Value.transform.position.x, treePeople.Value.transform.position.y + 2.0f, treePeople.Value.transform.position.z);
			CreateBottomArrow(treePeople.Value, tutorialArrowPostion);
			// Breaking after the first entry leaves exactly one arrow; which unit gets it depends
			// on the map's enumeration order.
			break;
		}
		
		if(textPopup != null)
		{
			textPopup.GetComponent<CTutorialText>().SetText(Localization.Get("START_TUTORIAL_HOTOTOUPGRADE_TEXT_1"));
		}
		else
		{
			// 튜토리얼 설명 팝업 
			textPopup = popupManager.OpenTutorialText(Localization.Get("START_TUTORIAL_HOTOTOUPGRADE_TEXT_1"), "HototoUpgrade", this.gameObject, 0.0f);
		}
	}
	
	/* 호또로얄 업그레이드 튜토리얼 시작 1  (호또로얄 벌레 업그레이드 다시)  */
	public void ReStartTutorialHototoUpgrade1()
	{	
		if(IsNotTutorialStage())
		{
			return;
		}
		
		if(tutorialState != TUTORIAL_STATE.HOTOTO_UPGRADE)
		{
			return;
		}
		
		// 튜토리얼 아래 방향 화살표 생성 (하나만 생성)
		foreach(KeyValuePair<string, GameObject> treePeople in treePeopleFactory.GetTreePeopleMap())
		{
			// Unity names an instantiated copy "<prefab name>(Clone)"; this lookup depends on the
			// arrow prefab keeping that name, otherwise a second arrow is stacked on each restart.
			Transform bottomArrowObject = treePeople.Value.transform.FindChild("BottomArrow(Clone)");
			// 튜토리얼 아래 화살표가 생성되고 있으면 생성하지 않음 
			if(bottomArrowObject == null)
			{
				Vector3 tutorialArrowPostion = new Vector3(treePeople.Value.transform.position.x, treePeople.Value.transform.position.y + 2.0f, treePeople.Value.transform.position.z);
				CreateBottomArrow(treePeople.Value, tutorialArrowPostion);
			}
			// Only the first entry of the tree people map is considered, matching
			// StartTutorialHototoUpgrade1, so the arrow always targets the same unit.
			break;
		}
		
		if(textPopup != null)
		{
			textPopup.GetComponent<CTutorialText>().SetText(Localization.Get("START_TUTORIAL_HOTOTOUPGRADE_TEXT_1"));
		}
		else
		{
			// 튜토리얼 설명 팝업 
			textPopup = popupManager.OpenTutorialText(Localization.Get("START_TUTORIAL_HOTOTOUPGRADE_TEXT_1"), "HototoUpgrade", this.gameObject, 0.0f);
		}
	}


	/* 호또로얄 업그레이드 튜토리얼 종료 1    */
	public void EndTutorialHototoUpgrade1()
	{
		if(IsNotTutorialStage())
		{
			return;
		}

		if(tutorialState != TUTORIAL_STATE.HOTOTO_UPGRADE)
		{
			return;
		}	
		
		DestroyTutorialArrowObjects();
	}
	
	
	/* 호또로얄 업그레이드 튜토리얼 시작 2  (호또로얄 벌레 업그레이드 버튼)*/
	public void StartTutorialHototoUpgrade2(GameObject menu)
	{
		if(IsNotTutorialStage())
		{
			return;
		}
		
		if(tutorialState != TUTORIAL_STATE.HOTOTO_UPGRADE)
		{
			return;
		}
		
		// 튜토리얼 객체 삭제 
		DestroyTutorialArrowObjects();
		
		// A smaller upward offset than the build arrow to fit the upgrade button.
		Vector3 tutorialArrowPostion = new Vector3(menu.transform.position.x - 1.0f, menu.transform.position.y + 1.3f, menu.transform.position.z );
		CreateBottomArrow(menu, tutorialArrowPostion);
		
		if(textPopup != null)
		{
			textPopup.GetComponent<CTutorialText>().SetText(Localization.Get("START_TUTORIAL_HOTOTOUPGRADE_TEXT_2"));
		}
		else
		{
			// 튜토리얼 설명 팝업 
			textPopup = popupManager.OpenTutorialText(Localization.Get("START_TUTORIAL_HOTOTOUPGRADE_TEXT_2"), "HototoUpgrade", this.gameObject, 0.0f);
		}
	}

	/* 호또로얄 업그레이드 튜토리얼 종료 2  (호또로얄 벌레 업그레이드 버튼)*/
	public void EndTutorialHototoUpgrade2()
	{
		if(IsNotTutorialStage())
		{
			return;
		}

		if(tutorialState != TUTORIAL_STATE.HOTOTO_UPGRADE)
		{
			return;
		}	
		
		DestroyAllTutorialObjects();
		
		// 붉은나무 스킬1 튜토리얼
		tutorialState = TUTORIAL_STATE.REDWOOD_SKILL1;
		
		// 웨이브 시작 
		gameLevel.StartWave();
	}
	

	/************************************
	 * 붉은나무 스킬 튜토리얼 
	 ************************************/

	/* 붉은나무 스킬1 튜토리얼 팝업 */
	public void ShowTutorialRedWoodSkill1Popup()
	{
		if(IsNotTutorialStage())
		{
			return;
		}
		
		if(tutorialState != TUTORIAL_STATE.REDWOOD_SKILL1)
		{
			return;
		}
		
		// Coroutines started by name can be stopped with StopCoroutine using the same string; the
		// name must match the method exactly.
		StartCoroutine("StarTutorialRedWoodSkill1Coroutine");
	}
	
	/* 붉은나무 스킬2 튜토리얼 팝업 */
	public void ShowTutorialRedWoodSkill2Popup()
	{
		if(IsNotTutorialStage())
		{
			return;
		}
		
		if(tutorialState != TUTORIAL_STATE.REDWOOD_SKILL2)
		{
			return;
		}
		
		StartCoroutine("StarTutorialRedWoodSkill2Coroutine");
	}
	
	// 10초 뒤에 붉은나무 스킬1 튜토리얼 팝업 띄우기
	private IEnumerator StarTutorialRedWoodSkill1Coroutine()
	{
		// The skill 1 dialogue appears ten seconds after the request; the state is not checked
		// again after the wait.
		yield return new WaitForSeconds(10.0f);
		
		List<CPopupInfo> popupInfoList = tutorialPopupListMap["RedWoodSkill1"];
		
		popupManager.OpenTutorialDialogue(popupInfoList, "RedWoodSkill1", this.gameObject, 0.0f);
	}
	
	// 10초 뒤에 붉은나무 스킬2 튜토리얼 팝업 띄우기 
	private IEnumerator StarTutorialRedWoodSkill2Coroutine()
	{
		
		yield return new WaitForSeconds(10.0f);
		
		List<CPopupInfo> popupInfoList = tutorialPopupListMap["RedWoodSkill2"];
		
		popupManager.OpenTutorialDialogue(popupInfoList, "RedWoodSkill2", this.gameObject, 0.0f);
	}


	/* 붉은나무 스킬 튜토리얼 시작   */
	public void StartTutorialRedWoodSkill(string skill_name)
	{
		
		// Button tags are built from the skill name, e.g. "Skill1" gives tag "Skill1Button"; the
		// concatenation is never null.
		string tagStr = skill_name + "Button";
		
		Debug.Log("skill button name : " + tagStr);
		
		GameObject skillButton = null;
		
		if(tagStr != null)
		{
			 // FindGameObjectWithTag returns null when no active object has the tag, and
			 // CreateNGUIBottomArrow then fails on reparenting.
			 skillButton = GameObject.FindGameObjectWithTag(tagStr);
		}
		
		
		// 튜토리얼 객체 삭제 
		DestroyTutorialArrowObjects();
		
		
		// 화살표 위치 		
		Vector3 arrowLocalPostion = new Vector3(0.0f, 90.0f, 0.0f);
		// 튜토리얼 아래 방향 화살표 생성 
		CreateNGUIBottomArrow(skillButton, arrowLocalPostion);
	
		if(textPopup != null)
		{
			// Only "Skill1" and "Skill2" set text; any other name leaves the popup unchanged or
			// unopened.
			if(skill_name == "Skill1")
			{
				textPopup.GetComponent<CTutorialText>().SetText(Localization.Get("START_TUTORIAL_REDWOODSKILL1_TEXT_1"));
			}	
			else if(skill_name == "Skill2")
			{
				textPopup.GetComponent<CTutorialText>().SetText(Localization.Get("START_TUTORIAL_REDWOODSKILL2_TEXT_1"));
			}
		}
		else
		{
			// 튜토리얼 설명 팝업 
			if(skill_name == "Skill1")
			{
				textPopup = popupManager.OpenTutorialText(Localization.Get("START_TUTORIAL_REDWOODSKILL1_TEXT_1"), "Skill1", this.gameObject, 0.0f);
			}	
			else if(skill_name == "Skill2")
			{
				textPopup = popupManager.OpenTutorialText(Localization.Get("START_TUTORIAL_REDWOODSKILL2_TEXT_1"), "Skill2", this.gameObject, 0.0f);
			}
		}
	}	


	/* 붉은나무 스킬2 튜토리얼 스킬 대기 */
	public void ReadyTutorialRedWoodSkill2()
	{
		if(IsNotTutorialStage())
		{
			return;
		}
		
		if(tutorialState != TUTORIAL_STATE.REDWOOD_SKILL2)
		{
			return;
		}
		
		// 튜토립얼 객체 삭제 
		DestroyTutorialArrowObjects();
		
		if(textPopup != null)
		{
			textPopup.GetComponent<CTutorialText>().SetText(Localization.Get("START_TUTORIAL_REDWOODSKILL2_TEXT_2"));
		}
		else
		{
			// 튜토리얼 설명 팝업 
			textPopup = popupManager.OpenTutorialText(Localization.Get("START_TUTORIAL_REDWOODSKILL2_TEXT_2"), "Skill2", this.gameObject, 0.0f);
		}
	}


	/* 붉은나무 스킬2 튜토리얼 스킬 취소 */
	public void CancelTutorialRedWoodSkill2()
	{
		if(IsNotTutorialStage())
		{
			return;
		}
		
		if(tutorialState != TUTORIAL_STATE.REDWOOD_SKILL2)
		{
			return;
		}
		
		DestroyTutorialArrowObjects();

		// 붉은 나무 스킬 튜토리얼 시작(다시)
		StartTutorialRedWoodSkill("Skill2");
	}


	/* 붉은나무 스킬1 튜토리얼 종료 */
	public void EndTutorialRedWoodSkill1()
	{
		if(IsNotTutorialStage())
		{
			return;
		}
		
		if(tutorialState != TUTORIAL_STATE.REDWOOD_SKILL1)
		{
			return;
		}
		
		DestroyAllTutorialObjects();
		
		// 붉은 나무 스킬2
		tutorialState = TUTORIAL_STATE.REDWOOD_SKILL2;
	}

	/* 붉은나무 스킬2 튜토리얼 종료 */
	public void EndTutorialRedWoodSkill2()
	{
		if(IsNotTutorialStage())
		{
			return;
		}
		
		if(tutorialState != TUTORIAL_STATE.REDWOOD_SKILL2)
		{
			return;
		}
		
		DestroyAllTutorialObjects();

		// 호또로얄 건축 튜토리얼 - 추가 건축 
		tutorialState = TUTORIAL_STATE.ADD_HOTOTO;
	}
	
	
	/* ##################################
	 *  NGUI UI용 
	 */
	
	/* NGUI용 아래방향 화살표 생성(앵커 사용) */
	public void CreateNGUIBottomArrow(GameObject parent_object, Vector3 local_position)
	{
		// The arrow is spawned at the start button's position whatever the parent, then
		// reparented; the caller's local_position is applied afterwards in the parent's local
		// space, so only the final localPosition matters.
		GameObject bottomArrow = (GameObject) Object.Instantiate(nguiBottomArrow,  gameStartButton.transform.position, Quaternion.identity);
		bottomArrow.transform.parent = parent_object.transform;
		// Reparenting under an NGUI widget keeps world scale by changing localScale; forcing 1,1,1
		// makes the arrow take the UI root's scale instead.
		bottomArrow.transform.localScale = new Vector3(1, 1, 1);
		bottomArrow.transform.localPosition = local_position;
		
	}	
	
	/* 아래 방향 화살표 생성 */
	public void CreateBottomArrow(GameObject parent_object, Vector3 world_position)
	{
		// The arrow is spawned at world_position; reparenting afterwards keeps that world
		// position, so callers pass world coordinates offset from the target.
		GameObject arrow = (GameObject) Object.Instantiate(bottomArrow, world_position, Quaternion.identity);
		arrow.transform.parent = parent_object.transform;
	}
	
	
	/***************************
	 * 추가 호또건설 튜토리얼
	 ***************************/
	
	/* 건축 가능 여부 */
	public bool CanTreePeopleBuild()
	{
		if(IsNotTutorialStage())
		{
			return true;
		}
		
		// During these three steps building is blocked so the player follows the arrows; every
		// state outside them allows it, and other stages always allow it.
		if(tutorialState == TUTORIAL_STATE.HERO_MOVE ||
		   tutorialState == TUTORIAL_STATE.GAME_START ||
		   tutorialState == TUTORIAL_STATE.HOTOTO_UPGRADE) // 건축 불가능  
		{
			return false;
		}
		
		return true;
		
	}
	
	
	/* 추가 호또로얄 건축 튜토리얼 시작 */
	public void ShowTutorialAddHototoBuildPopup()
	{
		if(IsNotTutorialStage())
		{
			return;
		}
		
		if(tutorialState != TUTORIAL_STATE.ADD_HOTOTO)
		{
			return;
		}		
		
		List<CPopupInfo> popupInfoList = tutorialPopupListMap["AddHototo"];
		
		popupManager.OpenTutorialDialogue(popupInfoList, "AddHototo", this.gameObject, 0.0f);	
	
		// Sets the resource count to a large fixed amount for the extra build step, replacing
		// whatever the player had.
		stageInfo.leaveCount = 1000;
	}
	
	
	/* 추가 호또로얄 건축 튜토리얼 시작 */
	public void StartTutorialAddHototoBuild()
	{
		if(IsNotTutorialStage())
		{
			return;
		}
		
		if(tutorialState != TUTORIAL_STATE.ADD_HOTOTO)
		{
			return;
		}
		
		DestroyAllTutorialObjects();
		
		foreach(KeyValuePair<string, GameObject> position in positionFactory.treePeoplePositionsMap)
		{
			CPosition p = position.Value.GetComponent<CPosition>();
			
			// 이미 호도로얄 건설중일때 
			if(p.IsNotEmptyPosition())
			{
				continue;
			}
			
			Vector3 tutorialArrowPostion = new Vector3(position.Value.transform.position.x, position.Value.transform.position.y + 1.0f, position.Value.transform.position.z);
			CreateBottomArrow(gameObjects, tutorialArrowPostion);
		}
		
		
		// 튜토리얼 설명 팝업 
		textPopup = popupManager.OpenTutorialText(Localization.Get("START_TUTORIAL_ADDHOTOTO_TEXT_1"), "AddHototo", this.gameObject, 0.0f);
		
		// 베이비 나무 튜토리얼
		ShowTutorialBabyShieldPopup();
	}	
	
	/* 추가 호또로얄 건축 튜토리얼 종료 */
	public void EndTutorialAddHototoBuild()
	{
		
		if(IsNotTutorialStage())
		{
			return;
		}
		
		if(tutorialState != TUTORIAL_STATE.ADD_HOTOTO)
		{
			return;
		}
		
		//추가호또가 지어졌으면 화살표 사라짐.
		DestroyAllTutorialObjects();
	}	
	
	/*****************
	 *  쉴드 나무 
	 ***************/
	
	/* 쉴드 나무 튜토리얼 시작 */
	public void ShowTutorialBabyShieldPopup()
	{
		if(IsNotTutorialStage())
		{
			return;
		}
		
		if(tutorialState != TUTORIAL_STATE.ADD_HOTOTO)
		{
			return;
		}
		
		StartCoroutine("StarTutorialBabyShieldPopupCoroutine");
	}
	
	// 63초 뒤에 쉴드나무 튜토리얼 팝업 띄우기 
	private IEnumerator StarTutorialBabyShieldPopupCoroutine()
	{
		
		// The 63 second wait starts when the extra-build step begins; the state only moves to
		// BABY_SHIELD after it, so shield steps are ignored until then.
		yield return new WaitForSeconds(63.0f);
		// Clears the extra-build arrows and text whether or not the player has built yet.
		DestroyAllTutorialObjects();
		// 튜토리얼 상태 변경 
		tutorialState = TUTORIAL_STATE.BABY_SHIELD;
		
		List<CPopupInfo> popupInfoList = tutorialPopupListMap["BabyShield"];
		
		popupManager.OpenTutorialDialogue(popupInfoList, "BabyShield", this.gameObject, 0.0f);	
		
		// # 튜토리얼 : 베이비 나무 쉴드 다이아몬드 튜토리얼에서 부족하기 때문에 넣어줌.
		stageInfo.jewelCount = 5;
	}	
	
	/* 쉴드나무 튜토리얼 시작 1 */	
	public void StartTutorialBabyShield1()
	{
		if(IsNotTutorialStage())
		{
			return;
		}
		
		if(tutorialState != TUTORIAL_STATE.BABY_SHIELD)
		{
			return;
		}
		
		DestroyTutorialArrowObjects();
		
		// 몬스터, 주인공, 나무피플 움직임과 공격 멈춤
		StopAllAllyMoveAndAttack();
		
		GameObject babyTree = GameObject.FindGameObjectWithTag("BabyTree");
		
		// 화살표 위치 		
		Vector3 tutorialArrowPostion = new Vector3(babyTree.transform.position.x, babyTree.transform.position.y + 2.0f, babyTree.transform.position.z ) ;
		
		// 튜토리얼 아래 방향 화살표 생성 
		CreateBottomArrow(babyTree, tutorialArrowPostion);
	
		if(textPopup != null)
		{
			textPopup.GetComponent<CTutorialText>().SetText(Localization.Get("START_TUTORIAL_BABY_SHIELD_TEXT_1"));
		}
		else
		{
			// 튜토리얼 설명 팝업 
			textPopup = popupManager.OpenTutorialText(Localization.Get("START_TUTORIAL_BABY_SHIELD_TEXT_1"), "BabyShield", this.gameObject, 0.0f);
		}
	}	
	
	
	/* 쉴드나무 튜토리얼 종료 1 */
	public void EndTutorialBabyShield1()
	{
		if(IsNotTutorialStage())
		{
			return;
		}
		
		if(tutorialState != TUTORIAL_STATE.BABY_SHIELD)
		{
			return;
		}
		
		DestroyAllTutorialObjects();
	}
	
	/* 쉴드나무 튜토리얼 시작 2 */	
	public void StartTutorialBabyShield2()
	{
		if(IsNotTutorialStage())
		{
			return;
		}
		
		if(tutorialState != TUTORIAL_STATE.BABY_SHIELD)
		{
			return;
		}
		
		// 튜토리얼 객체 삭제 
		DestroyTutorialArrowObjects();
		
		GameObject babyTree = GameObject.FindGameObjectWithTag("BabyTree");
		
		// 화살표 위치 		
		Vector3 tutorialArrowPostion = new Vector3(babyTree.transform.position.x - 1.0f, babyTree.transform.position.y + 2.0f, babyTree.transform.position.z ) ;
		
		// 튜토리얼 아래 방향 화살표 생성 
		CreateBottomArrow(babyTree, tutorialArrowPostion);
	
		if(textPopup != null)
		{
			textPopup.GetComponent<CTutorialText>().SetText(Localization.Get("START_TUTORIAL_BABY_SHIELD_TEXT_2"));
		}
		else
		{
			// 튜토리얼 설명 팝업 
			textPopup = popupManager.OpenTutorialText(Localization.Get("START_TUTORIAL_BABY_SHIELD_TEXT_2"), "BabyShield", this.gameObject, 0.0f);
		}
	}	
	
	/* 쉴드나무 튜토리얼 종료 2 */
	public void EndTutorialBabyShield2()
	{
		if(IsNotTutorialStage())
		{
			return;
		}
		
		if(tutorialState != TUTORIAL_STATE.BABY_SHIELD)
		{
			return;
		}
		
		DestroyAllTutorialObjects();
	}	
	
	/* 튜토리얼 종료 */
	public void TutorialComplated()
	{
		if(IsNotTutorialStage())
		{
			return;
		}
		
		if(tutorialState != TUTORIAL_STATE.BABY_SHIELD)
		{
			return;
		}
		
		DestroyAllTutorialObjects();
		
		// Resumes everything paused in StartTutorialBabyShield1; reached only from the BABY_SHIELD
		// state.
		ResumeAllAllyMoveAndAttack();
		
		tutorialState = TUTORIAL_STATE.COMPLATED;
	}
	
	/* 튜토리얼 종료 - 몬스터, 주인공, 나무피플 다시 움직임*/
	public void ResumeAllAllyMoveAndAttack()
	{
		GameObject[] monsters = GameObject.FindGameObjectsWithTag("Monster");
		foreach (GameObject monster in monsters) 
		{
			// SendMessage requires a receiver on each object; one without it logs an error.
			monster.SendMessage("ResumeMoveMonster");
		}
		
		GameObject[] heroes = GameObject.FindGameObjectsWithTag("Hero");
		foreach (GameObject hero in heroes) 
		{
			hero.SendMessage("AllyAttackResume");
		}
		
		GameObject[] treePeoples = GameObject.FindGameObjectsWithTag("TreePeople");
		foreach (GameObject treePeople in treePeoples)  
		{
			treePeople.SendMessage("AllyAttackResume");
		}	
	}
	
	/* 튜토리얼 진행 - 몬스터, 주인공, 나무피플 움직임 멈춤.*/
	public void StopAllAllyMoveAndAttack()
	{
		GameObject[] monsters = GameObject.FindGameObjectsWithTag("Monster");
		foreach (GameObject monster in monsters) 
		{
			monster.SendMessage("PauseMoveMonster");
		}
		
		GameObject[] heroes = GameObject.FindGameObjectsWithTag("Hero");
		foreach (GameObject hero in heroes) 
		{
			hero.SendMessage("AllyAttackPause");
		}
		
		GameObject[] treePeoples = GameObject.FindGameObjectsWithTag("TreePeople");
		foreach (GameObject treePeople in treePeoples)  
		{
			treePeople.SendMessage("AllyAttackPause");
		}	
	}
	
	/* ********************
	   튜토리얼  상태 비교 
	   *******************/

	public bool IsTutorialHototoUpgradeStep()
	{
		// Returns true for GAME_START, not HOTOTO_UPGRADE, so callers asking this are told about
		// the battle start step.
		if(tutorialState == TUTORIAL_STATE.GAME_START)
		{
			return true;
		}
		
		return false;
	}
	
	public bool IsTutorialRedWoodSkillStep1()
	{
		if(tutorialState == TUTORIAL_STATE.REDWOOD_SKILL1)
		{
			return true;
		}
		
		return false;
	}
	
	public bool IsTutorialRedWoodSkillStep2()
	{
		if(tutorialState == TUTORIAL_STATE.REDWOOD_SKILL2)
		{
			return true;
		}
		
		return false;
	}
	
	public bool IsTutorialAddHototoBuildStep()
	{
		if(tutorialState == TUTORIAL_STATE.ADD_HOTOTO)
		{
			return true;
		}
		
		return false;
	}
	
	/* 모든 튜토리얼 객체들 삭제 */
	public void DestroyAllTutorialObjects()
	{
		// On other stages this does nothing, so text popups survive there;
		// DestroyTutorialArrowObjects has no such guard.
		if(IsNotTutorialStage())
		{
			return;
		}
		
		DestroyTutorialArrowObjects();
		DestroyTutorialTextObjects();
	}
	
	/* 튜토리얼 화살표 객체들 삭제     */
	public void DestroyTutorialArrowObjects()
	{
		// Every object tagged TutorialArrow is removed, whichever parent it sits under, so arrows
		// parented to menus, tree people or the baby tree are all cleared by one call.
		GameObject[] tutorialObjects = GameObject.FindGameObjectsWithTag("TutorialArrow");
		foreach(GameObject tObject in tutorialObjects)
		{
			Destroy(tObject);
		}	
	}
	
	/* 튜토리얼 텍스트 객체 삭제 */
	public void DestroyTutorialTextObjects()
	{
		// Destroy is deferred to the end of the frame; clearing the field at once is what lets the
		// step methods see null and open a fresh text popup instead of reusing one that is being
		// destroyed.
		Destroy(textPopup);
		textPopup = null;
	}

	/* 끝부분 */
	public void ShowTutorialEndingPopup()
	{
		// 튜토리얼 객체 삭제 
		DestroyAllTutorialObjects();
			
		// Not guarded by stage or state, so the ending can be shown at any time.
		List<CPopupInfo> popupInfoList = tutorialPopupListMap["Ending"];
		popupManager.OpenTutorialDialogue(popupInfoList, "Ending", this.gameObject, 0.0f);	
	}
	
	
	/* 트리 피플 튜토리얼 */
	public void OpenTutorialDescriptionPopup(string popup_name)
	{
		// An empty name means no description popup is wanted.
		if(popup_name == string.Empty)
		{
			return;
		}
		
		Debug.Log("popup name : " + popup_name);

		// The indexer throws KeyNotFoundException for an unknown name before the null check is
		// reached.
		List<CPopupInfo> popupInfoList = tutorialPopupListMap[popup_name];

		if(popupInfoList != null)
		{
			popupManager.OpenTutorialDialogue(popupInfoList, popup_name, this.gameObject, 0.0f);	
		}
	}
	
	
}
