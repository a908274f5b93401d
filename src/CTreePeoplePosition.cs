using UnityEngine;

public class CTreePeoplePosition : CPosition
{
	// awake
	protected Object menuPrefab = null;
	
	// start
	protected GameObject menu = null;
	protected Object[] positionSprites = null;
	protected CStageInfo stageInfo = null;
	protected CTutorialManager tutorialManager = null;
	
	// 메뉴는 필요시에만 생성한다.
	protected string[] createMenuNames = { "IndianBoy", "RedFox", "IvyGirl", "Toya" };
		
	// Use this for initialization
	protected override void Awake ()
	{
		base.Awake ();

		menuPrefab = Resources.Load (CCommonDefine.TREEPEOPLE_CREATE_MENU_PREFAB_PATH);
		// Level sprites are read at index level + 1, so the folder needs at least level + 2
		// sprites.
		positionSprites = Resources.LoadAll<Sprite>("Stage/Sprites/Backgrounds/Common/treepeople_position_level");
	}

	// Use this for initialization
	void Start ()
	{
		stageInfo = GameObject.Find ("GameStageInfo").GetComponent <CStageInfo> ();
		tutorialManager = stageInfo.GetComponent <CTutorialManager> ();
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}

	public void ChangeTreePeoplePosition(int level)
	{
		spriteRenderer.sprite = (Sprite)positionSprites [level + 1];
	}

	
	// 포지션의 상태는 비었다. 라는거 이외에는 없을 것이다. 
	// 그러니 포지션을 누르면 그때 메뉴를 부르도록 하자
	public void OnMouseUpAsButton ()
	{
		TreePeoplePositionTouch ();
	}
	
	
	/// <summary>
	/// Order: tutorial gate, sound, close other popups, then refuse if a menu is already open or
	/// the spot is taken.
	/// </summary>
	public void TreePeoplePositionTouch ()
	{
		if (tutorialManager.CanTreePeopleBuild () == false) 
		{
			return;
		}

		CGameSound.PalyEffectSound(selectAudioClip, this.transform.position, 1.0f );

		//먼저 있는 다른 팝업을 전부 닫는다 나중에 클릭한것만 남긴다
		gameModules.SendMessage ("NotificationCancelAll");

		// 너무 빠르게 중첩 생성 방지
		if (menu != null) {
			return;
		}

		if (isNotEmpty) {
			return;
		}

		// The menu sits 0.4 above the position and 3.0 closer in z so it covers it.
		Vector3 position = new Vector3 (this.transform.position.x, this.transform.position.y + 0.4f, this.transform.position.z - 3.0f);
		menu = (GameObject)Instantiate (menuPrefab, position, Quaternion.identity);
		CTreePeopleCreateMenu createMenu = menu.GetComponent<CTreePeopleCreateMenu>();

		if (menu == null) 
		{
			return;
		}
		createMenu.InitTreePeopleCreateMenu (positionId, stageInfo.episodeCreateTreePeopleNames);

		tutorialManager.EndTutorialHototoBuild1 ();
		tutorialManager.EndTutorialAddHototoBuild ();
	}

	/// <summary>
	/// Closing an open build menu restarts the first build tutorial step.
	/// </summary>
	public override void OnCancel()
	{
		base.OnCancel ();
			
		if (menu != null) 
		{
			menu.SendMessage("DoDestroy");
			tutorialManager.StartTutorialHototoBuild1 ();
		}
	}


}
