/*
 * Shows a paged story popup. The static PopUp instantiates the popup prefab and sends it SetPage.
 * SetPage stacks one sprite page per fixed sprite name under the page object, then collects their
 * TweenAlpha components. Next plays those tweens one at a time, while Skip plays all of them at
 * once. At the last page, and on Skip, the next and skip button tweens are swapped.
 */
using UnityEngine;
using System.Collections.Generic;
public class CBehindStory : MonoBehaviour
{
	
	public GameObject page;
	public TweenAlpha[] pageArray;
	public TweenAlpha buttonNext;
	public TweenAlpha buttonSkip;
	public GameObject background;
	/// <summary>
	/// Page prefab loaded once in Awake and cloned for every page that SetPage builds.
	/// </summary>
	Object pagePrefab;
	/// <summary>
	/// Index of the next page tween that Next plays. It starts at 0 and is never reset.
	/// </summary>
	private int index;
	
	void Awake()
	{
		index=0;
		pagePrefab = Resources.Load("Common/Prefabs/StroyPage");
	}
	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
	public void DestroyStroy()
	{
		Destroy(this.gameObject);	
	}
	public void SetPage(List<object> spriteNameList)
	{
		Debug.Log("Set Behind Story");
		int pageCount=0;
		string[] spriteNames = new string[]{"BehindStory_ThaiStory_01", "BehindStory_ThaiStory_02"};
		foreach (string spriteName in spriteNames)
		{
			Debug.Log(pageCount+" "+spriteName+" page");
			string atlasName = "Common/Sprites/Stage/BehindStory/" + spriteName;
			Debug.Log("atlas name : "+atlasName);
			// A missing atlas is only logged. The page is still created with a null atlas.
			UIAtlas atlas = (UIAtlas)Resources.Load ("Common/Sprites/Stage/BehindStory/"+spriteName, typeof(UIAtlas));
			if(atlas==null)
			{
				Debug.Log ("atlas is null");
			}
			
			GameObject pageObject = (GameObject)Instantiate(pagePrefab, new Vector3(0,0,0), Quaternion.identity);
			UISprite uiSprite = pageObject.GetComponent<UISprite>();
			uiSprite.spriteName = spriteName;
			// The depth falls with each page (90, 89, ...), so the first page sits above the later
			// ones.
			uiSprite.depth=90-pageCount;
			uiSprite.atlas = atlas;
			pageObject.name = pageCount+"";
			pageCount++;
			pageObject.transform.parent = page.transform;
		}
		
		// Collects every TweenAlpha under page, in hierarchy order. This order is the order in
		// which Next plays the tweens.
		pageArray = page.GetComponentsInChildren<TweenAlpha>();
		
		// With no tweens to play, the whole popup is destroyed.
		if(pageArray.Length==0)
		{
			DestroyStroy();
		}
	}
	public void Next()
	{
		Debug.Log(index+" Page Play Tween");
		// With two pages: the first call plays page 0. The second call sees index 1 == Length-1,
		// swaps the buttons and plays page 1. The third call returns without doing anything.
		if(index==pageArray.Length-1)
		{
			buttonNext.PlayForward();
			buttonSkip.PlayReverse();
			Debug.Log ("end of story");
		}
		else if(index>=pageArray.Length)
		{
			return ;
		}
		pageArray[index++].PlayForward();
	}
	public void Skip()
	{
		Debug.Log(pageArray.Length+"page is skip");
		// Null entries are skipped. Every remaining page tween plays forward, and then the buttons
		// are swapped as at the last page.
		foreach (TweenAlpha pageTween in pageArray)
		{
			if(pageTween==null)
			{
				continue;
			}
			Debug.Log (pageArray.Length);
			
			pageTween.PlayForward();
				
		}
		buttonNext.PlayForward();
		buttonSkip.PlayReverse();
	}
	
	/// <summary>
	/// atlas_path is the Resources path of the popup prefab that gets instantiated at the origin.
	/// DontRequireReceiver keeps SendMessage quiet if no component handles SetPage.
	/// </summary>
	public static void PopUp(string atlas_path ,List<object> spriteNameList)
	{
		//show OBJ
		Object BehindStory_Popup = Resources.Load(atlas_path);
		GameObject Behind_Story_PopupObj = (GameObject)Instantiate(BehindStory_Popup, new Vector3(0,0,0), Quaternion.identity);
		
		Behind_Story_PopupObj.SendMessage("SetPage",spriteNameList, SendMessageOptions.DontRequireReceiver);
	}
}
