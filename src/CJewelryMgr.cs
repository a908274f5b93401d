/*
 * Runs a store screen. Start draws the seed and jewelry counts, five localized prices from
 * Unibiller and up to five event banners. Each purchase button raises blackScreen and hands off to
 * the CUnibill component on the UNIBILL object. Closing returns to the world map or the hero book,
 * depending on mode.
 */
using UnityEngine;

public class CJewelryMgr : MonoBehaviour {

    protected UserInfo userInfo;
    /// <summary>
    /// Read by closeJewelry: "WORLDMAP" and "HEROBOOK" choose where to return, and any other value
    /// just destroys this screen.
    /// </summary>
    public string mode;
    public GameObject herobook;
    public UILabel goldCntLabel;
    public UILabel jewelryCntLabel;
    public UILabel price1;
    public UILabel price2;
    public UILabel price3;
    public UILabel price4;
    public UILabel price5;
    public GameObject event1;
    public GameObject event2;
    public GameObject event3;
    public GameObject event4;
    public GameObject event5;
    public GameObject blackScreen;
    // Use this for initialization
    void Start () {
        userInfo = GameObject.Find ("GameInfo").GetComponent<UserInfo>();
        setGoldJewelryCount();

        // Price labels map to AllPurchasableItems by index 0 to 4, so the store needs at least
        // five items in that order.
        price1.text = Unibiller.AllPurchasableItems[0].localizedPriceString; 
        price2.text = Unibiller.AllPurchasableItems[1].localizedPriceString; 
        price3.text = Unibiller.AllPurchasableItems[2].localizedPriceString; 
        price4.text = Unibiller.AllPurchasableItems[3].localizedPriceString; 
        price5.text = Unibiller.AllPurchasableItems[4].localizedPriceString; 
        if(userInfo.event1Check == true)
        {
            // The banner URL is assigned before the object is activated, so the DownloadTexture
            // has it when it starts.
            event1.GetComponent<DownloadTexture>().url = userInfo.event1Img;
            event1.SetActive(true);
        }
        if(userInfo.event2Check == true)
        {
            event2.GetComponent<DownloadTexture>().url = userInfo.event2Img;
            event2.SetActive(true);
        }
        if(userInfo.event3Check == true)
        {
            event3.GetComponent<DownloadTexture>().url = userInfo.event3Img;
            event3.SetActive(true);
        }
        if(userInfo.event4Check == true)
        {
            event4.GetComponent<DownloadTexture>().url = userInfo.event4Img;
            event4.SetActive(true);
        }
        if(userInfo.event5Check == true)
        {
            event5.GetComponent<DownloadTexture>().url = userInfo.event5Img;
            event5.SetActive(true);
        }
    }

    public void showBlack(bool activite)
    {
        blackScreen.SetActive(activite);
    }

    public void setGoldJewelryCount()
    {
        Debug.Log ("setGoldJewelryCount");
        int iSeedCount = int.Parse(userInfo.seedCount);
        // Zero is written as "0" because "#,#" formats zero as an empty string. Other counts get
        // separators, e.g. 4500 becomes 4,500.
        if(iSeedCount == 0)
        {
            goldCntLabel.text = "0";
        }
        else
        {
            goldCntLabel.text = iSeedCount.ToString("#,#");
        }
        if(userInfo.getJewelryCount() == 0)
        {
            jewelryCntLabel.text = "0";
        }
        else
        {
            jewelryCntLabel.text = userInfo.getJewelryCount().ToString("#,#");
        }
    }
    // Update is called once per frame
    void Update () {
    
    }
    public void closeJewelry()
    {
        Debug.Log("closeJewelry");
        if (mode == "WORLDMAP") {
            GameObject.Find ("View Mgr").SendMessage ("ViewWorldMapSound");
        } else if (mode == "HEROBOOK") {
            // The hero book is reactivated and sent setMoney to refresh its labels. The reference
            // is then cleared, since this screen is destroyed next.
            herobook.SetActive(true);
            herobook.SendMessage ("setMoney");
            herobook = null;
        }
        Destroy (this.gameObject);
    }
    public void purchase1()
    {
        showBlack(true);
        CUnibill unibill =  GameObject.Find("UNIBILL").GetComponent<CUnibill>();
        unibill.purchase1 ();
    }
    public void purchase2()
    {
        showBlack(true);
        CUnibill unibill =  GameObject.Find("UNIBILL").GetComponent<CUnibill>();
        unibill.purchase2 ();
    }
    public void purchase3()
    {
        showBlack(true);
        CUnibill unibill =  GameObject.Find("UNIBILL").GetComponent<CUnibill>();
        unibill.purchase3 ();
    }
    public void purchase4()
    {
        showBlack(true);
        CUnibill unibill =  GameObject.Find("UNIBILL").GetComponent<CUnibill>();
        unibill.purchase4 ();
    }
    public void purchase5()
    {
        showBlack(true);
        CUnibill unibill =  GameObject.Find("UNIBILL").GetComponent<CUnibill>();
        unibill.purchase5 ();
    }

    public void goGoldBeanShop()
    {
        // Closing first runs the mode-specific return, then the gold bean view opens. Destroy
        // takes effect at the end of the frame.
        closeJewelry();
        ViewMgr viewMgr = GameObject.Find ("View Mgr").GetComponent<ViewMgr> ();
        viewMgr.ViewGoldBean();
    }
}
