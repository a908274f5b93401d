/*
 * Shows a jewelry-purchase error popup that can resend the purchase. PopUp writes the message into
 * the caller's dictionary, instantiates the JewelryError prefab and sends it SetPage, which shows
 * the message and keeps the dictionary. reflashJewelryBuy later reads five fields from that
 * dictionary and passes them to UserInfo.buyJewerly.
 */
using UnityEngine;
using System.Collections.Generic;


public class CJewelryError : MonoBehaviour {

	public UILabel errorMessage;
	
	private string reflashDataId;

	public Dictionary<string , object> reflashData = new Dictionary<string, object>();
	

	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void SetPage(Dictionary<string , object> reflash_data){
		// Requires a "message" key; PopUp adds it, so calling this directly with a dictionary that
		// lacks it throws KeyNotFoundException.
		errorMessage.text = reflash_data["message"].ToString();
		reflashData = reflash_data;
	}
	
	private void reflashJewelryBuy(){

		// Unity defers Destroy to the end of the frame, so the lookup and purchase call below
		// still run.
		Destroy(gameObject);
		UserInfo gameUserInfo = GameObject.Find("GameInfo").GetComponent<UserInfo>();


		Debug.Log("id = " + reflashData["id"].ToString());
		Debug.Log("orderid = " + reflashData["orderid"].ToString());
		Debug.Log("purchasetime = " + reflashData["purchasetime"].ToString());
		Debug.Log("purchasejson = " + reflashData["purchasejson"].ToString());
		Debug.Log("signature = " + reflashData["signature"].ToString());

		gameUserInfo.buyJewerly(	reflashData["id"].ToString(),
								 	reflashData["orderid"].ToString(),
								 	reflashData["purchasetime"].ToString(),
								 	reflashData["purchasejson"].ToString(),
								 	reflashData["signature"].ToString());
	}

	public static void PopUp(string message, string status, MonoBehaviour open_pop_up_object, Dictionary<string, object> reflash_data) {
		reflash_data["message"] = message;
		Object obj = Resources.Load("Common/Prefabs/JewelryError");
		((GameObject)GameObject.Instantiate(obj, new Vector3(0f, 0f, 0f), Quaternion.identity)).SendMessage("SetPage", reflash_data, SendMessageOptions.DontRequireReceiver);
	}
}
