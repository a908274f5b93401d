/*
 * Wraps the game server's HTTP endpoints: each public method builds a request (a POST form, or a
 * GET query for home) and starts one of three coroutines that wait for it and return the outcome
 * to a caller-chosen GameObject via SendMessage. Login and join calls deliver the raw response
 * text to a fixed receiver name. The dictionary-based calls read the receiver name from the
 * dictionary's "method" entry and get the same dictionary back, filled with "error_code" and some
 * per-method fields.
 */
using UnityEngine;
using System.Collections;
using CMiniJSON;
using System.Collections.Generic;

public class TPIntroRequest : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Keeps this object across scene loads, so requests started just before a scene change
		// still run their coroutine to completion.
		DontDestroyOnLoad(this);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Login, Facebook and guest calls all report to getLoginRequestData on the target, passing the
	/// server's raw text, or "error" if the request fails.
	/// </summary>
	public void login(GameObject targetObject, string email, string pw){

		string url = MJCommonDefine.API_ADDR + "login";
		WWWForm form = new WWWForm ();
		form.AddField ("email", email);
		form.AddField ("pw", pw);

		WWW www = new WWW (url, form);

		StartCoroutine(WaitForHomeRequest(www, targetObject, "getLoginRequestData"));
	}

	public void loginfacebook(GameObject targetObject, string email, string id, string name){
		
		string url = MJCommonDefine.API_ADDR + "facebook";
		WWWForm form = new WWWForm ();
		form.AddField ("email", email);
		form.AddField ("id", id);
		form.AddField ("name", name);

		WWW www = new WWW (url, form);

		StartCoroutine(WaitForHomeRequest(www, targetObject, "getLoginRequestData"));
	}

	public void connectFacebook(GameObject targetObject, string email, string id, string name){
		
	}

	public void loginguest(GameObject targetObject, string deviceid){

		string url = MJCommonDefine.API_ADDR + "guestlogin";
		WWWForm form = new WWWForm ();
		form.AddField ("deviceid", deviceid);

		WWW www = new WWW (url, form);

		StartCoroutine(WaitForHomeRequest(www, targetObject, "getLoginRequestData"));
	}

	public void join(GameObject targetObject, string name, string email,string pw, bool sex){
		
		string url = MJCommonDefine.API_ADDR + "join";
		WWWForm form = new WWWForm ();
		form.AddField ("name", name);
		form.AddField ("email", email);
		form.AddField ("pw", pw);

		// The server's male field is "1" for true and "2" for false, not 0 and 1.
		if(sex){
			form.AddField ("male", "1");
		}
		else{
			form.AddField ("male", "2");
		}

		WWW www = new WWW (url, form);
		
		StartCoroutine(WaitForHomeRequest(www, targetObject, "getJoinRequestData"));
	}

	/// <summary>
	/// Unlike the other calls, the user id here comes from the UserInfo on the scene object named
	/// GameInfo and is sent as a GET query along with the game version. If that object is missing,
	/// Find returns null and the call throws before any request is made.
	/// </summary>
	public void home(GameObject targetObject){

		string id = GameObject.Find("GameInfo").GetComponent<UserInfo>().getUserId();

		string homeString = MJCommonDefine.API_ADDR + "home?id=" + id + "&ver=" + MJCommonDefine.GAME_VERSION_NUM;
		print (homeString);

		WWW www = new WWW (homeString);

		StartCoroutine(WaitForHomeRequest(www, targetObject, "getHomeRequestData"));
	}

	/// <summary>
	/// Every dictionary-based call reads fixed keys from its dictionary, so a missing key throws
	/// KeyNotFoundException and a null value throws on ToString before anything is sent. The
	/// dictionary must also hold "method", which later routes the reply.
	/// </summary>
	public void upgradeSkill(GameObject targetObject, Dictionary<string, object> upgradeDic){

		string url = MJCommonDefine.API_ADDR + "upgradeskill";
		WWWForm form = new WWWForm ();
		// If no user id has been saved under USERID, the literal "empty" is sent in its place.
		form.AddField ("userid", PlayerPrefs.GetString ("USERID", "empty"));
		form.AddField ("heroid", upgradeDic["heroIndex"].ToString());
		form.AddField ("skill", upgradeDic["skill"].ToString());
		form.AddField ("price", upgradeDic["buySkillPrice"].ToString());

		WWW www = new WWW (url, form);
		
		StartCoroutine(WaitForUserRequest(www, targetObject, upgradeDic));
	}

	public void buyHero(GameObject targetObject, Dictionary<string, object> buyDic){

		string url = MJCommonDefine.API_ADDR + "buyhero";
		WWWForm form = new WWWForm ();
		form.AddField ("userid", PlayerPrefs.GetString ("USERID", "empty"));
		form.AddField ("name", buyDic["heroName"].ToString());
		form.AddField ("price", buyDic["heroPrice"].ToString());

		WWW www = new WWW (url, form);
		
		StartCoroutine(WaitForUserRequest(www, targetObject, buyDic));
	}

	public void buyHeroJewelry(GameObject targetObject, Dictionary<string, object> buyDic){

		string url = MJCommonDefine.API_ADDR + "buyherojewelry";
		WWWForm form = new WWWForm ();
		form.AddField ("userid", PlayerPrefs.GetString ("USERID", "empty"));
		form.AddField ("name", buyDic["heroName"].ToString());
		form.AddField ("price", buyDic["heroPrice"].ToString());
		
		WWW www = new WWW (url, form);
		
		StartCoroutine(WaitForUserRequest(www, targetObject, buyDic));
	}

	public void levelUpReward(GameObject targetObject, Dictionary<string, object> rewardDic){
		
		string url = MJCommonDefine.API_ADDR + "levelupreward";
		WWWForm form = new WWWForm ();
		form.AddField ("userid", PlayerPrefs.GetString ("USERID", "empty"));
		form.AddField ("jewelry", rewardDic["jewelry"].ToString());
		form.AddField ("seed", rewardDic["seed"].ToString());
		
		WWW www = new WWW (url, form);
		
		StartCoroutine(WaitForUserRequest(www, targetObject, rewardDic));
	}

	public void selectHero(GameObject targetObject, Dictionary<string, object> selectDic){

		string url = MJCommonDefine.API_ADDR + "selecthero";
		WWWForm form = new WWWForm ();
		form.AddField ("userid", PlayerPrefs.GetString ("USERID", "empty"));
		form.AddField ("name", selectDic["name"].ToString());
		
		WWW www = new WWW (url, form);
		
		StartCoroutine(WaitForUserRequest(www, targetObject, selectDic));
	}

	public void setTreeName(GameObject targetObject, Dictionary<string, object> treeNameDic){
		
		string url = MJCommonDefine.API_ADDR + "settreename";
		WWWForm form = new WWWForm ();
		form.AddField ("userid", PlayerPrefs.GetString ("USERID", "empty"));
		form.AddField ("name", treeNameDic["name"].ToString());
		form.AddField ("stage", treeNameDic["stage"].ToString());
		
		WWW www = new WWW (url, form);
		
		StartCoroutine(WaitForUserRequest(www, targetObject, treeNameDic));
	}

	/// <summary>
	/// Forwards the purchase's order id, time, purchase JSON and signature as separate fields.
	/// </summary>
	public void buyJewelry(GameObject targetObject, Dictionary<string, object> jewelryDic){

		string url = MJCommonDefine.API_ADDR + "buyjewelry";
		WWWForm form = new WWWForm ();
		form.AddField ("userid", PlayerPrefs.GetString ("USERID", "empty"));
		form.AddField ("id", jewelryDic["id"].ToString());
		form.AddField ("orderid", jewelryDic["orderid"].ToString());
		form.AddField ("purchasetime", jewelryDic["purchasetime"].ToString());
		form.AddField ("purchasejson", jewelryDic["purchasejson"].ToString());
		form.AddField ("signature", jewelryDic["signature"].ToString());
		
		WWW www = new WWW (url, form);
		
		StartCoroutine(WaitForUserRequest(www, targetObject, jewelryDic));
	}

	public void rewardJewelry(GameObject targetObject, Dictionary<string, object> jewelryDic){
		
		string url = MJCommonDefine.API_ADDR + "rewardjewelry";
		WWWForm form = new WWWForm ();
		form.AddField ("userid", PlayerPrefs.GetString ("USERID", "empty"));
		form.AddField ("count", jewelryDic["count"].ToString());
		form.AddField ("desc", jewelryDic["desc"].ToString());

		WWW www = new WWW (url, form);
		
		StartCoroutine(WaitForUserRequest(www, targetObject, jewelryDic));
	}

	public void useJewelry(GameObject targetObject, Dictionary<string, object> jewelryDic){
		
		string url = MJCommonDefine.API_ADDR + "usejewelry";
		WWWForm form = new WWWForm ();
		form.AddField ("userid", PlayerPrefs.GetString ("USERID", "empty"));
		form.AddField ("jewelry", jewelryDic["jewelry"].ToString());
		form.AddField ("desc", jewelryDic["desc"].ToString());

		WWW www = new WWW (url, form);
		
		StartCoroutine(WaitForUserRequest(www, targetObject, jewelryDic));
	}

	/// <summary>
	/// Logs each outgoing value, then sends the same six fields; the dictionary keys match the form
	/// field names.
	/// </summary>
	public void sendTree(GameObject targetObject, Dictionary<string, object> treeDic){
		
		string url = MJCommonDefine.API_ADDR + "sendtree";
		print ("USERID = " + PlayerPrefs.GetString ("USERID", "empty"));
		print ("stage = " + treeDic["stage"].ToString());
		print ("name = " + treeDic["name"].ToString());
		print ("male = " + treeDic["male"].ToString());
		print ("stageLevel = " + treeDic["stageLevel"].ToString());
		print ("schoolcode = " + treeDic["schoolCode"].ToString());

		WWWForm form = new WWWForm ();
		form.AddField ("userid", PlayerPrefs.GetString ("USERID", "empty"));
		form.AddField ("stage", treeDic["stage"].ToString());
		form.AddField ("name", treeDic["name"].ToString());
		form.AddField ("male", treeDic["male"].ToString());
		form.AddField ("stageLevel", treeDic["stageLevel"].ToString());
		form.AddField ("schoolCode", treeDic["schoolCode"].ToString());
		
		WWW www = new WWW (url, form);
		
		StartCoroutine(WaitForUserRequest(www, targetObject, treeDic));
	}

	public void buyGoldBean(GameObject targetObject, Dictionary<string, object> treeDic){
		
		string url = MJCommonDefine.API_ADDR + "buygoldbean";
		
		WWWForm form = new WWWForm ();
		form.AddField ("userid", PlayerPrefs.GetString ("USERID", "empty"));
		form.AddField ("gold", treeDic["gold"].ToString());
		form.AddField ("jewelry", treeDic["jewelry"].ToString());
		
		WWW www = new WWW (url, form);
		
		StartCoroutine(WaitForUserRequest(www, targetObject, treeDic));
	}

	/// <summary>
	/// The dictionary keys starCount and seedCount are sent under the shorter field names star and
	/// seed; the other keys keep their names.
	/// </summary>
	public void updateGameResult(GameObject targetObject, Dictionary<string, object> resultDic){
		
		string url = MJCommonDefine.API_ADDR + "gameResult";
		WWWForm form = new WWWForm ();
		form.AddField ("userid", PlayerPrefs.GetString ("USERID", "empty"));
		form.AddField ("stage", resultDic["stage"].ToString());
		form.AddField("star", resultDic["starCount"].ToString());
		form.AddField("seed", resultDic["seedCount"].ToString());
		form.AddField ("episode", resultDic["episode"].ToString());
		form.AddField ("result", resultDic["result"].ToString());
		form.AddField ("stagelevel", resultDic["stagelevel"].ToString());
		form.AddField ("gamelevel", resultDic["gamelevel"].ToString());
		form.AddField ("name", resultDic["name"].ToString());
		form.AddField ("male", resultDic["male"].ToString());
		
		WWW www = new WWW (url, form);
		
		StartCoroutine(WaitForUserRequest(www, targetObject, resultDic));
	}

	/// <summary>
	/// Fire-and-forget: no target is notified and the reply is only printed.
	/// </summary>
	public void accessUser(){
		print ("TP accessUser");
		string url = MJCommonDefine.API_ADDR + "accessUser";
		WWWForm form = new WWWForm ();
		form.AddField ("userid", PlayerPrefs.GetString ("USERID", "empty"));
		
		WWW www = new WWW (url, form);
		
		StartCoroutine(WaitForNotResponse(www));
	}

	/// <summary>
	/// Yielding a WWW suspends until it finishes, so the loop normally runs once; the reply text is
	/// logged even on error.
	/// </summary>
	IEnumerator WaitForNotResponse(WWW www)
	{
		while(!www.isDone)
		{
			yield return www;
		}
		print ("result = " + www.text );
	}

	/// <summary>
	/// userDic is the caller's own dictionary, changed in place and then passed to the receiver
	/// named by its "method" entry, so the caller sees the added keys too.
	/// </summary>
	IEnumerator WaitForUserRequest(WWW www, GameObject targetObject, Dictionary<string, object> userDic)
	{
		while(!www.isDone)
		{
			yield return www;
		}
		
		// A null error means the transfer succeeded, and the body must then be a JSON object
		// containing an "error" object with "error_code"; otherwise the lookups below throw.
		if(www.error == null)                                                
		{
			print ("result = " + www.text + ", " + userDic["method"].ToString());
			
			Dictionary<string, object> jsonFullDic = Json.Deserialize (www.text) as Dictionary<string, object>;
			Dictionary<string, object> requestErrorDic = jsonFullDic["error"] as Dictionary<string, object>;
			userDic["error_code"] = requestErrorDic["error_code"].ToString();
			
			// These method-specific copies take counts either from the top level of the reply
			// (seedcount, jewelrycount) or from inside the error object (school, count); school is
			// optional here, count is required.
			if(userDic["method"].ToString() == "buySeedResult"){
				userDic["seedcount"] = jsonFullDic["seedcount"].ToString();
			}
			
			if(userDic["method"].ToString() == "buyJewerlyResult"){
				userDic["jewelrycount"] = jsonFullDic["jewelrycount"].ToString();
			}
			
			// sendTreeResult and sendTreeResultEpilogue copy identical fields.
			if(userDic["method"].ToString() == "sendTreeResult"){
				if(requestErrorDic.ContainsKey("school")) userDic["school"] = requestErrorDic["school"].ToString();
				userDic["count"] = requestErrorDic["count"].ToString();
			}

			if(userDic["method"].ToString() == "sendTreeResultEpilogue"){
				if(requestErrorDic.ContainsKey("school")) userDic["school"] = requestErrorDic["school"].ToString();
				userDic["count"] = requestErrorDic["count"].ToString();
			}
			
			if(userDic["method"].ToString() == "rewardJewerlyResult"){
				userDic["jewelrycount"] = jsonFullDic["jewelrycount"].ToString();
			}

			if(userDic["method"].ToString() == "getUpdateGameResult"){
				userDic["count"] = requestErrorDic["count"].ToString();
			}
			
			// SendMessage calls the named method on every component of targetObject that has it,
			// and reports an error if none does.
			targetObject.SendMessage(userDic["method"].ToString(), userDic);
		}
		else
		{
			userDic["error_code"] = "404";
			targetObject.SendMessage(userDic["method"].ToString(), userDic);
			print("WWW Error : " + www.error);
		}
	}
	
	/// <summary>
	/// Home, login and join replies are passed to the receiver as raw text for it to parse.
	/// </summary>
	IEnumerator WaitForHomeRequest(WWW www, GameObject targetObject, string method)
	{
		while(!www.isDone)
		{
			yield return www;
		}
		if(www.error == null)                                                
		{
			targetObject.SendMessage(method, www.text);
		}
		else
		{
			// Only login and join receivers are told of a failure, with the string "error"; a
			// failed home request just shows the network error popup, which appears for every
			// failure. The single | evaluates both comparisons but gives the same result as ||.
			if(method == "getJoinRequestData" | method == "getLoginRequestData"){
				targetObject.SendMessage(method, "error");
			}
			CErrorPage.PopUp(Localization.Get("error_network"), "ERROR", this);
		}
	}
}
