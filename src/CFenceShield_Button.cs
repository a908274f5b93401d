/*
 * Shows a fence shield button whose sprite tells whether the baby tree's sponsor shield is active
 * or enough jewels are held. Clicking it pays jewels when needed, asks the baby tree to create the
 * fence shield, and removes the button.
 */
using UnityEngine;

public class CFenceShield_Button : MonoBehaviour {
	public Sprite inActiveSprite;
	public Sprite deActiveSprite;
	public Sprite freeActiveSprite;
	
	protected SpriteRenderer spriteRenderer;
	protected CStageInfo stageInfo;
	protected CBabyTree babyTree;
	public int shieldJewelCount = 5;
		
	void Awake() {
		stageInfo = GameObject.Find("GameStageInfo").GetComponent<CStageInfo>();
	}
	
	// Use this for initialization
	void Start () {	
		spriteRenderer = GetComponentInChildren<SpriteRenderer>();
		babyTree = GameObject.FindGameObjectWithTag("BabyTree").GetComponent<CBabyTree>();
	}
	
	// Update is called once per frame
	void Update () {
		if (babyTree.useSponsorShield == true)
			spriteRenderer.sprite = freeActiveSprite;
		else
		{
			// Example: with shieldJewelCount 5, a jewel count of 5 shows the inActive sprite and 4
			// shows the deActive sprite.
			if (stageInfo.jewelCount >= shieldJewelCount)
				spriteRenderer.sprite = inActiveSprite;
			else
				spriteRenderer.sprite = deActiveSprite;
		}
	}
	
	void OnMouseUpAsButton() {
		// A sponsor shield costs no jewels. Otherwise the cost is deducted, and with too few
		// jewels the button is destroyed without creating a shield.
		if (babyTree.useSponsorShield == false)
		{
			if (stageInfo.jewelCount >= shieldJewelCount) {
				stageInfo.jewelCount -= shieldJewelCount;
			} else {
				Destroy(gameObject);
				return;
			}
		}

		if (babyTree != null)
			babyTree.CreateFenceShield();
		
		Destroy(gameObject);
	}
}
