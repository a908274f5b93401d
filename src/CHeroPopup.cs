/*
 * Shows a hero popup and routes the player's answer. SetHeroPopup instantiates the HeroPopup
 * prefab at the origin and calls setHeroPage, which fills in the icon and message and stores the
 * rock flag that also shows or hides the rock sprite. clickOk and clickNo branch on that flag,
 * then destroy the popup.
 */
using UnityEngine;

public class CHeroPopup : MonoBehaviour {

	public UISprite     rockSprite;
	public UISprite     heroIconSprite;
	public UILabel      heroMessageLabel;


	protected bool rockStatus;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    
    /// <summary>
    /// With rock set, opens the hero book through ViewMgr. Otherwise it calls select on the hero
    /// book object, found by the "(Clone)" name Unity gives an instantiated prefab.
    /// </summary>
    public void clickOk()
    {
        if (rockStatus)
        {
            ViewMgr viewMgr = GameObject.Find("View Mgr").GetComponent<ViewMgr>();
            viewMgr.ViewHeroBook();
        }
        else
        {
            CHeroBookMgr heroBookMgr = GameObject.Find("HeroBookPref(Clone)").GetComponent<CHeroBookMgr>();
            heroBookMgr.select();
        }

        Destroy( gameObject );
    }

    /// <summary>
    /// Acts only when rock is set. An unset or "false" REWARDREVIEW value for this user shows the
    /// Review popup; any other value opens the stage navigation prefab.
    /// </summary>
    public void clickNo()
    {
        if (rockStatus)
        {
            UserInfo userInfo = GameObject.Find("GameInfo").GetComponent<UserInfo>();
            string prefs = PlayerPrefs.GetString("REWARDREVIEW" + userInfo.getUserId(), "false");
            if (prefs == "false")
            {
                CErrorPage.PopUp(Localization.Get("popup_google"), "Review", this);
            }
            else
            {
                Instantiate(Resources.Load("Menu/Prefabs/StageNavigation"));
            }
        }
        Destroy( gameObject );
    }

    public void setHeroPage(string heroSprite, string message, bool rock, string heroGrade)
    {
        rockStatus = rock;
		heroIconSprite.spriteName = heroSprite;
		heroMessageLabel.text = message;
		
        if( rock == true )
        {
            rockSprite.gameObject.SetActive(true);
        }
        else
        {
            rockSprite.gameObject.SetActive(false);
        }
    }

    public static void SetHeroPopup(string heroSprite, string message, bool rock, string heroGrade)
    {
        Object hero_popup = Resources.Load("Common/Prefabs/HeroPopup");
        GameObject popup = Instantiate(hero_popup, new Vector3(0, 0, 0), Quaternion.identity) as GameObject;

        CHeroPopup cPopup = popup.GetComponent<CHeroPopup>();
        cPopup.setHeroPage(heroSprite, message, rock, heroGrade);
    }
}
