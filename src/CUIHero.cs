/*
 * A hero slot showing a face, the unlock star count, and one of three states: selected, bought, or
 * locked. A locked hero shows an open or closed padlock depending on whether the player's stars
 * reach heroLockStar. SetHero renames the object to heroName, and OnClick passes that name to
 * UserInfo.setHero.
 */
using UnityEngine;
using Facebook.MiniJSON;

public class CUIHero : MonoBehaviour {
	
	public GameObject heroMgr;

	public UISprite post;
	public UISprite grade;
	public UISprite face;
	
	public GameObject selected;
	public GameObject unSelected;
	public GameObject lockOpen;
	public GameObject lockClose;
	public UILabel star;
	
	protected UserInfo userInfo;
	
	// Use this for initialization
	void Awake () {
		heroMgr = GameObject.Find("HeroMgr");
	}

	// Use this for initialization
	void Start () {
		
	}
	
	public void SetHero(CHeroInfo heroInfo) {
		
		transform.localScale = new Vector3(1f, 1f, 1f);
		gameObject.name = heroInfo.heroName;
		face.spriteName = heroInfo.heroFaceSprite;
		
		userInfo = GameObject.Find("GameInfo").GetComponent<UserInfo>();
		
		Debug.Log("starCount = " + userInfo.getStarCount());
		
		int starCount = userInfo.getStarCount();
		// int.Parse throws if heroLockStar is not numeric. With 12 stars and a lock of "10" the
		// open padlock shows; with 9 stars the closed one shows.
		int lockStarCount = int.Parse(heroInfo.heroLockStar);
		
		if(heroInfo.heroSelect) {
			selected.SetActive(true);
			
			lockOpen.SetActive(false);
			lockClose.SetActive(false);
		} else if(heroInfo.heroBuy) {
			selected.SetActive(false);
			lockOpen.SetActive(false);
			lockClose.SetActive(false);
			unSelected.SetActive(true);
			CancelSelect();
		} else {
			CancelSelect();
			selected.SetActive(false);
			if(starCount >= lockStarCount) {
				lockOpen.SetActive(true);
				lockClose.SetActive(false);
			} else {
				lockOpen.SetActive(false);
				lockClose.SetActive(true);
			}
		}
		
		star.text = heroInfo.heroLockStar;
		
		transform.localPosition = heroInfo.heroVector;
	}
	
	public void CancelSelect() {
		selected.SetActive(false);
	}
	
	public void Select() {
		selected.SetActive(true);	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnClick() {
		// setHero receives the object name, so this relies on SetHero having renamed the object to
		// the hero's name.
		userInfo = GameObject.Find("GameInfo").GetComponent<UserInfo>();
		userInfo.setHero(gameObject.name);
	}
}
