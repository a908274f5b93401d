/*
 * A hero-book entry. SetHero places it and shows one of three badges: the selected badge with
 * frame and toggle on, the disabled badge for bought heroes, or no badge. OnClick hands the object
 * name, set to heroName, to the "HeroBookPref(Clone)" book.
 */
using UnityEngine;
using Facebook.MiniJSON;

public class CUIHeroMgr : MonoBehaviour {
	
	public UISprite heroSprite;
	public UISprite heroSelected;
	public UISprite heroFrame;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void SetHero(CHeroInfo heroInfo) {
		
		transform.localScale = new Vector3(1f, 1f, 1f);
		gameObject.name = heroInfo.heroName;
		
		
		transform.localPosition = heroInfo.heroVector;
		
		heroSprite.spriteName = heroInfo.heroSprite;
		// The badge is switched on first, so only the not-bought branch below hides it.
		heroSelected.gameObject.SetActive(true);
		
		if(heroInfo.heroSelect) {
			heroSelected.spriteName = "gui_hero book_selected_ko_btn";
			
			heroFrame.gameObject.SetActive(true);
			
			gameObject.GetComponent<UIToggle>().value = true;
			
		} else if(heroInfo.heroBuy) {
			heroSelected.spriteName = "gui_hero book_selected_ko_btn_disable";
		} else {
			heroSelected.gameObject.SetActive(false);
		}
		
	}
	
	void OnClick() {
		CHeroBookMgr heroBook = GameObject.Find("HeroBookPref(Clone)").GetComponent<CHeroBookMgr>();
		heroBook.setHeroInfo(gameObject.name);
	}
}
