/*
 * The upgrade button of the upgrade menu. Start finds the factory. Each frame compares the stage's
 * leaf count with upgradeCost to pick the sprite and set canUpgrade. The first touch shows the
 * description popup for the next level and sends UpgradeConfirm for a preview. The second touch
 * sends UpgradeConfirmComplate, but only if the cost is affordable.
 */
using UnityEngine;

public class CTreePeopleUpgradeMenuItem : CMenuItem
{
	// start
	protected bool canUpgrade = false;
	
	/// <summary>
	/// Stays 0 until SetUpgradeCost runs, and 0 makes the upgrade always affordable.
	/// </summary>
	protected int upgradeCost = 0;
	
	protected CTreePeopleFactory treePeopleFactory = null;
	
	// Use this for initialization
	protected override void Start ()
	{
		base.Start ();
	
		treePeopleFactory = GameObject.Find ("GameModules").GetComponent <CTreePeopleFactory> ();
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		CheckCanUpgradeMenuItem ();
	}
	
	void OnMouseUpAsButton ()
	{
		MenuItemTouch ();
	}
	
	public void CheckCanUpgradeMenuItem()
	{
		int leaveCount = stageInfo.leaveCount;

		if (leaveCount < upgradeCost) 
		{
			canUpgrade = false;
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
			canUpgrade = true;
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
	
	public void SetUpgradeCost(string upgrade_cost)
	{
		// Example: "50" gives 50, so with leaveCount 40 the item shows the locked sprite. Text
		// that is not a number leaves 0.
		bool ret = int.TryParse (upgrade_cost, out upgradeCost);
		if (ret == false) 
		{
			upgradeCost = 0;
		}
		
		string costSpritePath = CCommonDefine.GetStageTreePeopleCostFilePath (upgrade_cost);
		Transform costSprite = transform.FindChild ("CostSprite");
		SpriteRenderer costSpriteRenderer = costSprite.GetComponent<SpriteRenderer> ();
		costSpriteRenderer.sprite = Resources.Load (costSpritePath, typeof(Sprite)) as Sprite;
	}
	
	protected void MenuItemTouch ()
	{
		if (isConfirm) 
		{
			if (canUpgrade == false) 
			{
				return;
			}

			// Confirm is cleared before the root menu destroys itself.
			isConfirm = false;
			this.transform.root.SendMessage("UpgradeConfirmComplate");

		}
		else
		{
			bool ret = SetConfirm();
			if (ret == true) 
			{
				CGameSound.PalyEffectSound(confirmAudioClip, this.transform.position, 1.0f );
				CTreePeople treePeople = treePeopleFactory.FindTreePeople(ownerPositionId).GetComponent<CTreePeople>();
				Object descprefab = descPopupRepository.GetTreePeopleDescriptionPopupPrefab(treePeople.unitName);

				if (descriptionPopup == null) 
				{
					descriptionPopup = (GameObject)Instantiate (descprefab, this.transform.position, Quaternion.identity);
					descriptionPopup.transform.parent = this.transform;
					// The popup shows the next level. A tree-people at level 1 asks for level 2,
					// which the popup maps to description sprite index 1.
					descriptionPopup.SendMessage ("ChangeTreePeopleDescriptionPopupLevel", (treePeople.level + 1));
				}

				this.transform.root.SendMessage("UpgradeConfirm");
			}
		}
	}
}
