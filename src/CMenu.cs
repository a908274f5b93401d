/*
 * Pop-up menu attached to a map position that builds its item buttons from prefab keys. Awake
 * loads the Lock and SmallLock prefabs into menuItemPrefabMap and finds the scene objects.
 * InitMenu then creates one item per requested key under the Frame child, tells it the owner
 * position and records it by key. ResetConfirm clears the confirmed state of every MenuItem-tagged
 * child, and the two animation-end events pass the menu object to the tutorial manager.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

// 메뉴 버튼 
public class CMenu : MonoBehaviour
{
    protected CTreePeopleFactory treePeopleFactory;				// 나무인 팩토리
	protected Animator anim;									// 메뉴 애드 애니메이션
	protected string ownerPositionId;							// 소유주 포지션 ID
	protected UnityEngine.Object attackAreaPrefab;							// 메뉴 공격지역을 표시할 프리팹
	protected GameObject attackArea;							// 메뉴 공격지역
    protected GameObject gameModules;                           // 게임 모들
	
	// 메뉴 아이템 프리팹
	protected Dictionary<string, UnityEngine.Object> menuItemPrefabMap; 	// 메뉴 아이템 프리팹
	protected Transform menuItemFrame;							// 메뉴 아이템 프레임
	protected CTreePeopleInfoLoader treePeopleInfoLoader;		// 나무인 팩토리 정보
	protected Dictionary<string, GameObject> menuItemMap;		// 메뉴 아이템 맵

    protected UnityEngine.Object lockMenuItemPrefab;						// 잠금 메뉴 아이템
    protected UnityEngine.Object smallLockMenuItemPrefab;					// 작은 잠금 메뉴 아이템
	
	/// <summary>
	/// Slots for up to four items, indexed in the order the names are passed to InitMenu; all four
	/// start at the zero vector.
	/// </summary>
	protected Vector3[] menuItemPosition = new Vector3[4];		// 메뉴아이템 위치
    
	protected CStageInfo stageInfo;                             // 스테이지 정보
	protected CTutorialManager tutorialManager; 				// 튜토리얼 매니저
	
	protected virtual void Awake()
	{
		menuItemMap = new Dictionary<string, GameObject>();
		
		gameModules = GameObject.Find("GameModules");
		treePeopleFactory = gameModules.GetComponent<CTreePeopleFactory>();
		anim = transform.FindChild("Frame").GetComponent<Animator>();
		attackAreaPrefab = Resources.Load(CCommonDefine.ATTACK_AREA_PREFAB_PATH);
		menuItemFrame = transform.FindChild("Frame");
		
		menuItemPrefabMap = new Dictionary<string, UnityEngine.Object>();
		lockMenuItemPrefab = Resources.Load(CCommonDefine.LOCK_MENUITEM_PREFAB_PATH);
		smallLockMenuItemPrefab = Resources.Load(CCommonDefine.SMALL_LOCK_MENUITEM_PREFAB_PATH);
		
		menuItemPrefabMap.Add("Lock", lockMenuItemPrefab);
		menuItemPrefabMap.Add("SmallLock", smallLockMenuItemPrefab);
        
		stageInfo = GameObject.Find("GameStageInfo").GetComponent<CStageInfo>();
		tutorialManager = stageInfo.GetComponent<CTutorialManager>();
	}
    
	protected virtual void Start()
	{
		treePeopleInfoLoader = GameObject.Find("GameDatas").GetComponent<CTreePeopleInfoLoader>();
	}
	
	// Update is called once per frame
	void Update()
	{
		
	}
	
	// 메뉴 초기화
	public void InitMenu(string position_id, string[] menu_item_names)
	{
		ownerPositionId = position_id;
		
		int i = 0;
		foreach(string menu_item_name in menu_item_names)
		{
            Vector3 parentPosition = new Vector3(transform.position.x, transform.position.y, transform.position.z);
            // An unknown key throws KeyNotFoundException, so only Lock and SmallLock are accepted
            // unless a subclass adds more prefabs.
            UnityEngine.Object itemPrefab = menuItemPrefabMap[menu_item_name];
			GameObject menu_item = (GameObject)GameObject.Instantiate(itemPrefab, parentPosition, Quaternion.identity);
			menu_item.SendMessage("SetPositionId", ownerPositionId);
			menu_item.transform.parent = menuItemFrame.transform;
			// A fifth name would index past the end of menuItemPosition and throw.
			menu_item.transform.localPosition = menuItemPosition[i];
			// A name repeated in one call, or a second InitMenu with the same name, throws on this
			// Add after the item has already been spawned.
			menuItemMap.Add(menu_item_name, menu_item);
			i++;
		}
	}
	
	// 아이템 선택 확인 취소
	public virtual void ResetConfirm()
	{
		// GetComponentsInChildren includes the Frame itself and all nested children, so the tag
		// check selects just the MenuItem-tagged transforms.
		Transform[] menuItemTransforms = transform.FindChild("Frame").GetComponentsInChildren<Transform>();
		
		foreach(Transform menuItemTransform in menuItemTransforms)
		{
			if(menuItemTransform.CompareTag("MenuItem"))
			{
				menuItemTransform.SendMessage("CancelConfirm");
			}
		}
	}
	
	public void MenuCreateEndAnimationEvent()
	{
		tutorialManager.StartTutorialHototoBuild2(gameObject);
	}
	
	public void MenuUpgradeEndAnimationEvent()
	{
		tutorialManager.StartTutorialHototoUpgrade2(gameObject);
	}
}
