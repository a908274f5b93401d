/*
 * Each instance is one tree-people entry in the create menu. Its itemName selects the info record
 * and the cost sprite. Every frame it compares the stage's leaf count with the create cost. That
 * check picks the locked or normal sprite, in its confirm or default variant, and sets
 * canPurchase. A first touch puts the item into confirm, opens its description popup at level 1
 * and asks the root menu for previews. A second touch builds through the root menu, but only if
 * the cost is affordable.
 */
using UnityEngine;

public class CTreePeopleCreateMenuItem : CMenuItem
{
	// start
	protected bool canPurchase = false;
	protected CTreePeopleInfo treePeopleInfo = null;

	// Use this for initialization
	protected override void Start ()
	{
		base.Start ();

		treePeopleInfoLoader = GameObject.Find("GameDatas").GetComponent<CTreePeopleInfoLoader>();
		// itemName must be one of the keys loaded by CTreePeopleInfoLoader, or this lookup throws
		// KeyNotFoundException.
		treePeopleInfo = treePeopleInfoLoader.treePeopleInfoMap [itemName];
		
		// cost
		string costSpritePath = CCommonDefine.GetStageTreePeopleCostFilePath (treePeopleInfo.createLeave.ToString ());
		Transform costSprite = transform.FindChild ("CostSprite");
		SpriteRenderer costSpriteRenderer = costSprite.GetComponent<SpriteRenderer> ();
		// The sprite path comes from the raw createLeave text. If no sprite exists at that path,
		// the as-cast yields null and no cost image is shown.
		costSpriteRenderer.sprite = Resources.Load (costSpritePath, typeof(Sprite)) as Sprite;
	}
	
	// Update is called once per frame
	void Update ()
	{
		CheckCanPurchaseMenuItem ();
	}
	
	void OnMouseUpAsButton ()
	{
		MenuItemTouch ();
	}
	
	public override bool SetConfirm()
	{
		return base.SetConfirm ();
	}
	
	public void CheckCanPurchaseMenuItem()
	{
		int leaveCount = stageInfo.leaveCount;
		
		int createLeave = 0;
		// A createLeave that is not an integer counts as 0, so the item is always purchasable.
		// Example: leaveCount 20 and createLeave "30" give 20 < 30, which selects the locked
		// sprite.
		bool ret = int.TryParse (treePeopleInfo.createLeave, out createLeave);
		if (ret == false) 
		{
			createLeave = 0;
		}
		
		if (leaveCount < createLeave) 
		{
			canPurchase = false;
			if (isConfirm) 
			{
				spriteRenderer.sprite = confirmLockSprite;
			}
			else
			{
				spriteRenderer.sprite = defaultLockSprite;
			}
		}
		else
		{
			canPurchase = true;
			if (isConfirm) 
			{
				spriteRenderer.sprite = confirmSprite;
			}
			else
			{
				spriteRenderer.sprite = defaultSprite;
			}
		}
	}
	
	protected void MenuItemTouch ()
	{
		if (isConfirm) 
		{
			if (canPurchase == false) 
			{
				return;
			}
			// Confirm is cleared before sending. If the build fails and the menu stays open, the
			// item is back in its first-touch state.
			isConfirm = false;
			// The topmost ancestor, the create menu, receives TreePeopleCreate with this item's
			// name.
			this.transform.root.SendMessage("TreePeopleCreate", itemName);
		} 
		else 
		{
			bool ret = SetConfirm();
			if (ret == true) 
			{
				Object descprefab = descPopupRepository.GetTreePeopleDescriptionPopupPrefab(itemName);
				
				// The popup is created only once per item; level 1 selects the first description
				// sprite.
				if (descriptionPopup == null) 
				{
					descriptionPopup = (GameObject)Instantiate (descprefab, this.transform.position, Quaternion.identity);
					descriptionPopup.transform.parent = this.transform;
					descriptionPopup.SendMessage ("ChangeTreePeopleDescriptionPopupLevel", 1);
				}
				
				CGameSound.PalyEffectSound( confirmAudioClip, this.transform.position, 1.0f );
				this.transform.root.SendMessage ("ShowTreePeopleAttackArea", itemName);
			}
		}
	}
}
