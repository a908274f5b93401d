/*
 * An upgrade-or-sell menu for an occupied position. Awake registers Upgrade, Sell and SellLock
 * prefabs and sets two side-by-side slots. InitTreePeopleUpgradeMenu passes the cost on to the
 * Upgrade item. Items call back by SendMessage. UpgradeConfirm previews the upgraded range.
 * UpgradeConfirmComplate closes the menu and upgrades the tree-people. TreePeopleSell closes the
 * menu and removes the tree-people through the factory.
 */
using UnityEngine;
using System.Collections;

public class CTreePeopleUpgradeMenu : CMenu
{
	// awake
	protected Object sellMenuItemPrefab = null;
	protected Object upgradeMenuItemPrefab = null;
	protected Object sellLockMenuItemPrefab = null;
	
	// Use this for initialization
	protected override void Awake ()
	{
		base.Awake ();
		
		// Slot 0 is left and slot 1 right, with a slight vertical offset between them.
		menuItemPosition [0] = new Vector3 (-1.03f, 0.03f, -1f);
		menuItemPosition [1] = new Vector3 (1.0f, -0.03f, -1f);
		
		// 실제 들어가는 애들
		upgradeMenuItemPrefab = Resources.Load (CCommonDefine.UPGRADE_MENUITEM_PREFAB_PATH);
		menuItemPrefabMap.Add ("Upgrade", upgradeMenuItemPrefab);
		sellMenuItemPrefab = Resources.Load (CCommonDefine.SELL_MENUITEM_PREFAB_PATH);
		menuItemPrefabMap.Add ("Sell", sellMenuItemPrefab);
		
		// lock object
		sellLockMenuItemPrefab = Resources.Load (CCommonDefine.SELLLOCK_MENUITEM_PREFAB_PATH);
		menuItemPrefabMap.Add ("SellLock", sellLockMenuItemPrefab);
	}
	
	// Use this for initialization
	protected override void Start ()
	{
		base.Start ();

		Camera.main.gameObject.SendMessage ("TreePeopleMenu", this.transform.position);
	
		stageInfo = GameObject.Find("GameStageInfo").GetComponent <CStageInfo> ();
		tutorialManager = stageInfo.GetComponent <CTutorialManager> ();
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
	
	public void InitTreePeopleUpgradeMenu(string position_id, string[] menu_item_names, string upgrade_cost)
	{
		InitMenu (position_id, menu_item_names);

		// With "0", SetUpgradeCost is never sent, so the Upgrade item keeps an upgradeCost of 0
		// and loads no cost sprite.
		if (upgrade_cost == "0") 
		{
			return;
		}
		// Requires "Upgrade" among menu_item_names; otherwise the indexer throws
		// KeyNotFoundException.
		menuItemMap["Upgrade"].SendMessage ("SetUpgradeCost", upgrade_cost);
	}
	
	
	public void TreePeopleSell()
	{
		// The destroy is deferred to the end of the frame, so ownerPositionId is still readable
		// for the removal below.
		GameObject.Destroy (gameObject);
		
		treePeopleFactory.RemoveTreePeople (ownerPositionId);

	}

	public void UpgradeConfirmComplate()
	{
		GameObject.Destroy (gameObject);

		GameObject treePeople = treePeopleFactory.FindTreePeople (ownerPositionId);
		if (treePeople == null) 
		{
			Debug.Log("treepeople is null");
		}
		if (treePeople != null) 
		{
			treePeople.SendMessage ("TreePeopleUpgrade");
		}

		tutorialManager.EndTutorialHototoUpgrade2 ();
	}
	
	public void UpgradeConfirm()
	{
		GameObject treePeople = treePeopleFactory.FindTreePeople (ownerPositionId);

		if (treePeople != null) 
		{
			treePeople.SendMessage ("ShowUpgradeAttackArea");
		}
	}
	
	public void DoDestroy()
	{
		StartCoroutine ("DoCancel");
	}
	
	/// <summary>
	/// Unlike the create menu, there are no previews to clear here before the hide animation.
	/// </summary>
	IEnumerator DoCancel()
	{
		anim.SetTrigger("Hide");
		yield return new WaitForSeconds(0.15f);
		GameObject.Destroy (gameObject);
	}
}
