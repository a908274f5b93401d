using UnityEngine;

public class CTreePeopleDescriptionPopup : MonoBehaviour {
	
	public string treePeopleName;
	
	// awake
	protected SpriteRenderer spriteRenderer;
	protected Object[] descriptionSprites;
	
	// Use this for initialization
	void Awake () {
		
		spriteRenderer = GetComponentInChildren<SpriteRenderer>();

		// Sprites are indexed by level starting at 1, so index 0 is the level 1 sheet; the folder
		// must hold at least one sprite.
		descriptionSprites = Resources.LoadAll<Sprite> (CCommonDefine.GetTreePeopleDescriptionPopupSpriteFolderPath (treePeopleName));
		
		spriteRenderer.sprite = (Sprite)descriptionSprites [0];
	}
	
	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
	}

	public void ChangeTreePeopleDescriptionPopupLevel(int level)
	{
		// Level 1 maps to index 0; a level of 0 or beyond the sprite count throws.
		spriteRenderer.sprite = (Sprite)descriptionSprites [level -1];
		
		// Uses the grandparent, the frame of the menu holding the item, to decide the side.
		GameObject menuFrame = this.transform.parent.parent.gameObject;
		Vector3 TmpTargetPos;
		
		//벨류가 양수면
		if(menuFrame.transform.position.x > 0 )
		{
			TmpTargetPos = new Vector3(menuFrame.transform.position.x - 4.5f , menuFrame.transform.position.y , menuFrame.transform.position.z );		
		}
		else
		{
			TmpTargetPos = new Vector3(menuFrame.transform.position.x + 4.5f , menuFrame.transform.position.y , menuFrame.transform.position.z );		
		}		
		
		this.transform.position = TmpTargetPos;
	}


}
