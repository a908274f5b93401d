/*
 * Shows the choice of tree-people that can be placed on an empty position and builds a tree-people
 * when one is chosen. Awake registers a normal prefab and a lock prefab for each of four names in
 * the inherited menuItemPrefabMap. It also fixes four slot offsets and fills decorationMap with
 * preview prefabs under the same names. Menu items call back through SendMessage on their root.
 * ShowTreePeopleAttackArea runs on an item's first touch and replaces the previews.
 * TreePeopleCreate runs on the second touch and hands the name and ownerPositionId to
 * treePeopleFactory. DoDestroy plays the hide animation before the menu is removed.
 */
using UnityEngine;
using System.Collections;

public class CTreePeopleCreateMenu : CMenu
{
	// awake
	protected Object indianBoyDecorationPrefab = null;
	protected Object toyaDecorationPrefab = null;
	protected Object ivyGirlDecorationPrefab = null;
	protected Object redFoxDecorationPrefab = null;
	protected Object indianBoyMenuItemPrefab = null;
	protected Object toyaMenuItemPrefab = null;
	protected Object ivyGirlMenuItemPrefab = null;
	protected Object redFoxMenuItemPrefab = null;
	/// <summary>
	/// All four lock fields load the same lock prefab path, and differ only by the key they are
	/// registered under, which is the name plus "Lock".
	/// </summary>
	protected Object indianBoyMenuItemLockPrefab = null;
	protected Object toyaMenuItemLockPrefab = null;
	protected Object ivyGirlMenuItemLockPrefab = null;
	protected Object redFoxMenuItemLockPrefab = null;
	
	/// <summary>
	/// Keyed by the same names as the menu items and treePeopleInfoMap; ShowTreePeopleAttackArea
	/// throws KeyNotFoundException for any other name.
	/// </summary>
	protected System.Collections.Generic.Dictionary<string, Object> decorationMap = null;
	
	// start
	protected GameObject decoration = null;
	
	// gameobject
	protected GameObject gameStageInfo = null;
	
	// Use this for initialization
	protected override void Awake ()
	{
		base.Awake ();

		// lock object
		indianBoyMenuItemLockPrefab = Resources.Load (CCommonDefine.LOCK_MENUITEM_PREFAB_PATH);
		// Dictionary.Add throws ArgumentException on a repeated key, so each key may be registered
		// only once per menu.
		menuItemPrefabMap.Add ("IndianBoyLock", indianBoyMenuItemLockPrefab);
		
		toyaMenuItemLockPrefab = Resources.Load (CCommonDefine.LOCK_MENUITEM_PREFAB_PATH);
		menuItemPrefabMap.Add ("ToyaLock", toyaMenuItemLockPrefab);
		
		ivyGirlMenuItemLockPrefab = Resources.Load (CCommonDefine.LOCK_MENUITEM_PREFAB_PATH);
		menuItemPrefabMap.Add ("IvyGirlLock", ivyGirlMenuItemLockPrefab);
		
		redFoxMenuItemLockPrefab = Resources.Load (CCommonDefine.LOCK_MENUITEM_PREFAB_PATH);
		menuItemPrefabMap.Add ("RedFoxLock", redFoxMenuItemLockPrefab);
		
		
		// 메뉴의 좌표를 여기서 잡아준다.
		gameStageInfo = GameObject.Find ("GameStageInfo");
		
		// Forms a 2x2 grid read row by row. Slot 0 is top-left and slot 1 top-right, at y 0.85.
		// Slots 2 and 3 are the bottom row, at y -0.76. The columns sit at x -1.02 and 0.98.
		menuItemPosition[0] = new Vector3(-1.02f, 0.85f, -1f);
		menuItemPosition[1] = new Vector3(0.98f, 0.85f, -1f);
		menuItemPosition[2] = new Vector3(-1.02f, -0.76f, -1f);
		menuItemPosition[3] = new Vector3(0.98f, -0.76f, -1f);
		
		// real objet
		indianBoyMenuItemPrefab = Resources.Load (CCommonDefine.INDIANBOY_MENUITEM_PREFAB_PATH);
		menuItemPrefabMap.Add ("IndianBoy", indianBoyMenuItemPrefab);
		
		toyaMenuItemPrefab = Resources.Load (CCommonDefine.TOYA_MENUITEM_PREFAB_PATH);
		menuItemPrefabMap.Add ("Toya", toyaMenuItemPrefab);
		
		ivyGirlMenuItemPrefab = Resources.Load (CCommonDefine.IVYGIRL_MENUITEM_PREFAB_PATH);
		menuItemPrefabMap.Add ("IvyGirl", ivyGirlMenuItemPrefab);
		
		redFoxMenuItemPrefab = Resources.Load (CCommonDefine.REDFOX_MENUITEM_PREFAB_PATH);
		menuItemPrefabMap.Add ("RedFox", redFoxMenuItemPrefab);
		
		// decoration
		decorationMap = new System.Collections.Generic.Dictionary<string, Object>();
		
		indianBoyDecorationPrefab = Resources.Load(CCommonDefine.INDIANBOY_DECORATION_PREFAB_PATH);
		decorationMap.Add ("IndianBoy", indianBoyDecorationPrefab);
		
		toyaDecorationPrefab = Resources.Load(CCommonDefine.TOYA_DECORATION_PREFAB_PATH);
		decorationMap.Add ("Toya", toyaDecorationPrefab);
		
		ivyGirlDecorationPrefab = Resources.Load(CCommonDefine.IVYGIRL_DECORATION_PREFAB_PATH);
		decorationMap.Add ("IvyGirl", ivyGirlDecorationPrefab);
		
		redFoxDecorationPrefab = Resources.Load(CCommonDefine.REDFOX_DECORATION_PREFAB_PATH);
		decorationMap.Add ("RedFox", redFoxDecorationPrefab);
	}

	// Use this for initialization
	protected override void Start ()
	{
		base.Start ();

		// Passes the menu's world position to any "TreePeopleMenu" handler on the main camera's
		// GameObject.
		Camera.main.gameObject.SendMessage ("TreePeopleMenu", this.transform.position);

	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
	
	/// <summary>
	/// CTreePeoplePosition calls this right after instantiating the menu. It passes its own
	/// positionId and the stage's episodeCreateTreePeopleNames.
	/// </summary>
	public void InitTreePeopleCreateMenu(string position_id, string[] menu_item_names)
	{
		InitMenu (position_id, menu_item_names);
	}
	
	/// <summary>
	/// Received through SendMessage from CTreePeoplePosition.OnCancel when the menu has to close
	/// without building.
	/// </summary>
	void DoDestroy()
	{
		StartCoroutine("DoCancel");
	}
	
	/// <summary>
	/// The previews are removed first and the Hide trigger is set. After 0.15 seconds of scaled
	/// time the menu object is destroyed, which gives the hide animation time to play.
	/// </summary>
	IEnumerator DoCancel()
	{
		DecorationAreaDestroy ();
		anim.SetTrigger ("Hide");
		yield return new WaitForSeconds (0.15f);
		GameObject.Destroy (gameObject);
	}
	
	public void ShowTreePeopleAttackArea(string name)
	{
		// Clears the previous item's previews, so switching between items leaves only one attack
		// area and one decoration.
		DecorationAreaDestroy ();
		// The attack area sits 0.2 below the menu and 2 units further along z. It is parented to
		// the menu, so it is destroyed along with it.
		Vector3 position = new Vector3 (this.transform.position.x, this.transform.position.y - 0.2f, this.transform.position.z + 2.0f);
		attackArea = (GameObject)Instantiate (attackAreaPrefab, position, Quaternion.identity);
		// Sizes the area from the base attack's colliderArea; an unknown name throws
		// KeyNotFoundException here.
		CTreePeopleInfo info = treePeopleInfoLoader.treePeopleInfoMap [name];
		attackArea.SendMessage ("SetAreaSize", info.attackInfo.colliderArea);
		// set parent
		attackArea.transform.parent = this.transform;
		Object decorationPrefab = decorationMap [name];
		// The decoration sits 0.4 below the menu and 1 unit along z, between the menu and the
		// attack area in depth.
		position = new Vector3 (this.transform.position.x, this.transform.position.y - 0.4f, this.transform.position.z + 1.0f);
		decoration = (GameObject)Instantiate (decorationPrefab, position, Quaternion.identity);
		// set parent
		decoration.transform.parent = this.transform;
	}
	
	/// <summary>
	/// Returns false and leaves the menu open when treePeopleFactory is null or refuses the build;
	/// returns true only after a successful build.
	/// </summary>
	public bool TreePeopleCreate(string name)
	{
		bool success = false;
		if (treePeopleFactory != null) 
		{
			success = treePeopleFactory.CreateTreePeople (name, ownerPositionId);
		}
		if (!success) 
		{
			return false;
		}
		
		// Destroy is deferred to the end of the frame, so the tutorial call below still runs on
		// this object.
		GameObject.Destroy (gameObject);

		tutorialManager.EndTutorialHototoBuild2 ();

		return true;

	}
	
	/// <summary>
	/// A destroyed Unity object compares equal to null, so previews already removed are skipped,
	/// even though the fields are never reset.
	/// </summary>
	private void DecorationAreaDestroy()
	{
		if (attackArea != null) 
		{
			GameObject.Destroy(attackArea);
		}
		
		if (decoration != null) 
		{
			GameObject.Destroy(decoration);
		}
	}
}
