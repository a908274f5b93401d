using UnityEngine;
using System.Collections.Generic;
using CMiniJSON;

/// <summary>
/// The jewel store on the object named "UNIBILL": purchase1..purchase5 buy the five jewel packs of
/// the jewel shop (CJewelryMgr), in the order of Unibiller.AllPurchasableItems. A paid purchase
/// goes to the game server through UserInfo.buyJewerly; either way the shop's overlay is lowered.
/// </summary>
public class CUnibill : MonoBehaviour {

	public void purchase1()
	{
		purchase(0);
	}

	public void purchase2()
	{
		purchase(1);
	}

	public void purchase3()
	{
		purchase(2);
	}

	public void purchase4()
	{
		purchase(3);
	}

	public void purchase5()
	{
		purchase(4);
	}

	/// <summary>
	/// The store answers each purchase once, so the handlers are added only while one is open.
	/// </summary>
	void purchase(int index)
	{
		Unibiller.onPurchaseCompleteEvent += onPurchased;
		Unibiller.onPurchaseFailed += onFailed;
		Unibiller.initiatePurchase(Unibiller.AllPurchasableItems[index]);
	}

	void stopListening()
	{
		Unibiller.onPurchaseCompleteEvent -= onPurchased;
		Unibiller.onPurchaseFailed -= onFailed;
	}

	/// <summary>
	/// The receipt is {"json": purchase data, "signature": ...}; the purchase data holds orderId and
	/// purchaseTime, and goes to the server as it is, with the signature.
	/// </summary>
	void onPurchased(PurchaseEvent e)
	{
		stopListening();
		Dictionary<string, object> receipt = Json.Deserialize(e.Receipt) as Dictionary<string, object>;
		string purchaseJson = receipt["json"].ToString();
		Dictionary<string, object> purchaseData = Json.Deserialize(purchaseJson) as Dictionary<string, object>;

		UserInfo userInfo = GameObject.Find("GameInfo").GetComponent<UserInfo>();
		userInfo.buyJewerly(e.PurchasedItem.Id, purchaseData["orderId"].ToString(), purchaseData["purchaseTime"].ToString(), purchaseJson, receipt["signature"].ToString());
		showShop();
	}

	void onFailed(PurchasableItem item)
	{
		stopListening();
		Debug.Log("purchase failed " + item.Id);
		showShop();
	}

	// Lowers the overlay CJewelryMgr raised before the purchase.
	void showShop()
	{
		GameObject jewelryObj = GameObject.Find("Jewelry(Clone)");
		if(jewelryObj != null){
			jewelryObj.GetComponent<CJewelryMgr>().showBlack(false);
		}
	}
}
