/*
 * Runs a shop popup that trades jewelry for gold, kept as seedCount on the shared UserInfo. Each
 * purchaseN calls buyGoldBean with a fixed gold and jewelry pair, which stores the pair and opens
 * a confirmation popup through CErrorPage, or a shortage popup when jewelry is too low.
 * errorBtnBuyGold, given true, sends the stored pair to TPIntroRequest.buyGoldBean naming
 * "buyGoldBeanResult" as the method, and buyGoldBeanResult applies the server's amounts and
 * refreshes the labels. mode chooses where closing returns: the world map view or the hero book.
 */
using UnityEngine;
using System.Collections.Generic;

public class CGoldBeanMgr : MonoBehaviour {

	public string mode;
	public UserInfo userInfo;
	public GameObject blackScreen;
	public GameObject herobook;
	public UILabel goldCntLabel;
	public UILabel jewelryCntLabel;
	
	protected int buyGoldCnt;
	protected int buyJewelryCnt;
	
	// Use this for initialization
	void Start () {
		userInfo = GameObject.Find("GameInfo").GetComponent<UserInfo>();
		
		
		// seedCount is a string; int.Parse throws if it does not hold an integer.
		int goldCnt = int.Parse(userInfo.seedCount);
		// The "#,#" format turns zero into an empty string, hence the explicit "0"; 12345 becomes
		// 12,345 with a comma group separator.
		if( goldCnt == 0)
		{
			goldCntLabel.text =  "0";
		}
		else
		{
			goldCntLabel.text = goldCnt.ToString("#,#");
		}
		
		if(userInfo.getJewelryCount() == 0 ){
			jewelryCntLabel.text = "0";
		}else{
			jewelryCntLabel.text = userInfo.getJewelryCount().ToString ("#,#");
		}//else
		
	}//start()
	
	// Update is called once per frame
	void Update () {
		
	}//update
	
	public void closeGoldBean(){
		Debug.Log("closeGoldBean");
		if(mode == "WORLDMAP"){	
			GameObject.Find("View Mgr").SendMessage("ViewWorldMapSound");
		}
		else if(mode == "HEROBOOK")
		{
			herobook.SetActive(true);
			herobook.SendMessage("setMoney");
			herobook =null;
		}//else if
		
		// Every close path ends by destroying this popup's GameObject.
		Destroy(this.gameObject);
		
	}
	
	public void purchase1(){
		// Packages give 1000 gold per jewelry here, rising to 1500 in purchase5 (720000 for 480).
		buyGoldBean(10000,10);
	}
	
	public void purchase2(){
		buyGoldBean(55000,50);
	}
	
	public void purchase3(){
		
		buyGoldBean(132000,110);
	}
	
	public void purchase4(){
		
		buyGoldBean(312000,240);
	}
	
	public void purchase5(){
	
		buyGoldBean(720000,480);
	}
	
	
	private void buyGoldBean(int gold, int jewelry){
		
		
		// Kept so errorBtnBuyGold can send the same amounts after confirmation.
		buyGoldCnt = gold;
		buyJewelryCnt = jewelry;
		// An equal balance is enough: 10 jewelry buys the 10-jewelry package.
		if(userInfo.getJewelryCount() >= jewelry){
			CErrorPage.PopUp(Localization.Get("popup_buyseed_prefix")+gold+Localization.Get("popup_buyseed_post"),"BuyGold",this);
		}else{
			blackScreen.SetActive(false);
			CErrorPage.PopUp(Localization.Get("popup_getjewerly"),"Stage",this);
		}
		
	}
	
	public void buyGoldBeanResult(Dictionary<string, object> result){
	
		if(result["error_code"].ToString()=="000"){
			Debug.Log("buy success");
			// Credits the gold and debits the jewelry that the server returns, not buyGoldCnt and
			// buyJewelryCnt.
			int inCoin = int.Parse(result["gold"].ToString());
			int mycoin = int.Parse(userInfo.seedCount);
			mycoin += inCoin;
			userInfo.seedCount = mycoin.ToString();
			
			userInfo.minusJewelryCount(int.Parse(result["jewelry"].ToString()));
		
			CUnityToast.UnityToast(Localization.Get("menu_toast_purchase"),new Vector2(0 , 0));
		}else{	
				
	    	CErrorPage.PopUp(Localization.Get("error_message_buyseed"),"ERROR",this);
		}
		// Labels refresh and blackScreen hides on both success and failure.
		int seed = int.Parse(userInfo.seedCount);
		goldCntLabel.text = seed == 0 ? "0" : seed.ToString("#,#");
		jewelryCntLabel.text = userInfo.getJewelryCount() == 0 ? "0" : userInfo.getJewelryCount().ToString("#,#");
		blackScreen.SetActive(false);
	}
	
	public void resultEvent(){
	
	}
	
	public void errorBtnBuyGold(bool check){
		if(check){
			
			
			// blackScreen is shown while the request is pending and hidden again in
			// buyGoldBeanResult.
			blackScreen.SetActive(true);
			TPIntroRequest req = GameObject.Find("Request").GetComponent<TPIntroRequest>();
			Dictionary<string, object> inData = new Dictionary<string, object>();
			inData["gold"] = buyGoldCnt;
			inData["jewelry"] = buyJewelryCnt;
			inData["method"] = "buyGoldBeanResult";
			req.buyGoldBean(gameObject,inData);
			
		}
	}
	
	/// <summary>
	/// In HEROBOOK mode a jewelry shop prefab is created and given this hero book reference and
	/// mode; other modes ask View Mgr to show jewelry. Either way this popup is then destroyed.
	/// </summary>
	public void errorBtn(bool check){
		if(check){
			if(mode == "HEROBOOK"){
				Object jewelryPref = Resources.Load(MJCommonDefine.JEWELRY_PREFAB_PATH);
				GameObject instObject = (GameObject)Instantiate(jewelryPref, new Vector3(0f, 0f, 0f), Quaternion.identity);
				CJewelryMgr jewelryMgr = instObject.GetComponent<CJewelryMgr>();
				jewelryMgr.herobook = herobook;
				jewelryMgr.mode = "HEROBOOK";
			}else{
			GameObject.Find("View Mgr").SendMessage("ViewJewelry");
			}
			Destroy(gameObject);
			
		}
	}
	
	public void goJewelryShop(){
		
		// Unity defers Destroy until after the current frame's updates, so the View Mgr lookup
		// below still runs after closeGoldBean.
		closeGoldBean();
		
		ViewMgr viewMgr = GameObject.Find("View Mgr").GetComponent<ViewMgr>();
		viewMgr.ViewJewelry();
	}
	
}
