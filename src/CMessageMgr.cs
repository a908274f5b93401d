/*
 * Backs one row of the message list. Clicking the row marks the message read, tells the server and
 * opens a detail popup from the prefab for the message type. Deleting asks the server first and
 * removes the row only after a success reply. The row finds its entry in userInfo.messageList by
 * comparing message_id, as a string, with messageId.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using CMiniJSON;

public class CMessageMgr : MonoBehaviour {

	public GameObject icon;
	public UILabel title;
	public UILabel date;

	public GameObject message;
	public CMessageListMgr messageListMgr;
	
	public int message_id;
	public UserInfo userInfo;

	protected Object messageLetterPrefab;
	protected Object messageEventPrefab;
	protected Object messageAlarmPrefab;
	protected Object messageForestPrefab;


	void Start () {
		// The list panel may not be open; messageListMgr then stays null, and later code checks it
		// before use.
		if ( GameObject.Find("MessageList(Clone)") ) {
			messageListMgr = GameObject.Find("MessageList(Clone)").GetComponent<CMessageListMgr>();
		}
		userInfo = GameObject.Find("GameInfo").GetComponent<UserInfo>();

		messageLetterPrefab = Resources.Load(MJCommonDefine.MESSAGE_LETTER_PREFAB_PATH);
		messageEventPrefab = Resources.Load(MJCommonDefine.MESSAGE_EVENT_PREFAB_PATH);
		messageAlarmPrefab = Resources.Load(MJCommonDefine.MESSAGE_ALARM_PREFAB_PATH);
		messageForestPrefab = Resources.Load(MJCommonDefine.MESSAGE_FOREST_PREFAB_PATH);
	}

	void Update () {
	
	}
	
	// 메시지 체크
	public void clickMessage() {
		Debug.Log ("clickMessage");
		// Repeats Start's setup when a click arrives before Start has assigned userInfo.
		if ( !userInfo ) {
			userInfo = GameObject.Find("GameInfo").GetComponent<UserInfo>();
			
			messageLetterPrefab = Resources.Load(MJCommonDefine.MESSAGE_LETTER_PREFAB_PATH);
			messageEventPrefab = Resources.Load(MJCommonDefine.MESSAGE_EVENT_PREFAB_PATH);
			messageAlarmPrefab = Resources.Load(MJCommonDefine.MESSAGE_ALARM_PREFAB_PATH);
			messageForestPrefab = Resources.Load(MJCommonDefine.MESSAGE_FOREST_PREFAB_PATH);
		}


		// Requires at least one entry in userInfo.messageList.
		CMessage cm = userInfo.messageList[0];
		for (  int i=0; i<userInfo.messageList.Count; i++ )
		{
			cm = userInfo.messageList[i];
			if ( cm.messageId == message_id.ToString())
			{
				Debug.Log("messageId = " + cm.messageId);
				// The entry is marked read locally and the new-message state refreshed before the
				// request is sent; the reply is never awaited or checked.
				cm.status = "R";
				userInfo.checkNewMessage();
				string url = MJCommonDefine.API_ADDR + MJCommonDefine.API_MESSAGE_READ;
				
				WWWForm form = new WWWForm();
				form.AddField("message_id", cm.messageId);
				form.AddField("user_id", userInfo.getUserId());
				
				WWW www = new WWW(url, form);
				Debug.Log(www.url);
				break;
			}
		}
		Debug.Log (cm.type);
		// Types "L", "E", "A" and "F" select the letter, event, alarm and forest prefabs; any
		// other type opens nothing. Each popup is parented to UI Root at unit scale and receives
		// the button type, argument and the list and popup objects that clickBtn destroys.
		if ( cm.type == "L" ) {
			GameObject go = (GameObject)Instantiate(messageLetterPrefab, new Vector3(0,0,0), Quaternion.identity);
			go.transform.parent = GameObject.Find("UI Root").transform;
			go.transform.localScale = new Vector3(1,1,1);
			
			CMessageDetailMgr cmm = go.GetComponent<CMessageDetailMgr>();
			// Depth 205 is above the post photo's 203, so the main photo draws over it.
			cmm.mainPhotoTexture.depth = 205;
			cmm.mainPhotoDownloadTexture.url = cm.mainImage;
			
			
			cmm.postPhotoTexture.depth = 203;
			cmm.postPhotoDownloadTexture.url = cm.postImage;
			
			// userMale "M" gets the older-brother greeting; any other value gets the older-sister
			// one.
			if ( userInfo.userMale == "M" ) {
				cmm.subjectLabel.text = "TO. 사랑하는 우리형";
			} else {
				cmm.subjectLabel.text = "TO. 사랑하는 우리누나";
			}
			
			// A fixed placeholder word in the message is replaced by the tree name, which also
			// signs the letter.
			cmm.messageLabel.text = cm.message.Replace( "따라뚜이", cm.treeName );
			cmm.nameLabel.text = "FROM. " + cm.treeName;
			cmm.btn_type1 = cm.btnType1;
			cmm.btn_type2 = cm.btnType2;
			if ( messageListMgr ) {
				cmm.messageList = messageListMgr.gameObject;
			}
			cmm.messageDetail = go;
			
			cmm.btn_label.text = cm.btnMessage;
		} else if ( cm.type == "E" ) {
			GameObject go = (GameObject)Instantiate(messageEventPrefab, new Vector3(0,0,0), Quaternion.identity);
			go.transform.parent = GameObject.Find("UI Root").transform;
			go.transform.localScale = new Vector3(1,1,1);
			
			CMessageDetailMgr cmm = go.GetComponent<CMessageDetailMgr>();
			cmm.mainPhotoTexture.depth = 200;
			cmm.mainPhotoDownloadTexture.url = cm.mainImage;
			
			cmm.btn_type1 = cm.btnType1;
			cmm.btn_type2 = cm.btnType2;
			if ( messageListMgr ) {
				cmm.messageList = messageListMgr.gameObject;
			}
			cmm.messageDetail = go;
		} else if ( cm.type == "A" ) {
			GameObject go = (GameObject)Instantiate(messageAlarmPrefab, new Vector3(0,0,0), Quaternion.identity);
			go.transform.parent = GameObject.Find("UI Root").transform;
			go.transform.localScale = new Vector3(1,1,1);
			
			CMessageDetailMgr cmm = go.GetComponent<CMessageDetailMgr>();
			cmm.mainPhotoTexture.depth = 200;
			cmm.mainPhotoDownloadTexture.url = cm.mainImage;
			
			cmm.messageLabel.text = cm.message;
			cmm.btn_type1 = cm.btnType1;
			cmm.btn_type2 = cm.btnType2;
			if ( messageListMgr ) {
				cmm.messageList = messageListMgr.gameObject;
			}
			cmm.messageDetail = go;
			
			cmm.btn_label.text = cm.btnMessage;
		} else if ( cm.type == "F" ) {
			GameObject go = (GameObject)Instantiate(messageForestPrefab, new Vector3(0,0,0), Quaternion.identity);
			go.transform.parent = GameObject.Find("UI Root").transform;
			go.transform.localScale = new Vector3(1,1,1);
			
			CMessageDetailMgr cmm = go.GetComponent<CMessageDetailMgr>();
			cmm.mainPhotoTexture.depth = 200;
			cmm.mainPhotoDownloadTexture.url = cm.mainImage;
			
			cmm.messageLabel.text = cm.message;
			cmm.btn_type1 = cm.btnType1;
			cmm.btn_type2 = cm.btnType2;
			if ( messageListMgr ) {
				cmm.messageList = messageListMgr.gameObject;
			}
			cmm.messageDetail = go;
			
			cmm.btn_label.text = cm.btnMessage;
		}
	}
	
	// 메시지 삭제
	public void clickDelete() {
		Debug.Log ("delete : " + message_id + ", userID = " + userInfo.getUserId());
		for (  int i=0; i<userInfo.messageList.Count; i++ )
		{
			CMessage cm = userInfo.messageList[i];
			if ( cm.messageId == message_id.ToString())
			{
				Debug.Log("messageId = " + cm.messageId);

				string url = MJCommonDefine.API_ADDR + MJCommonDefine.API_MESSAGE_DELETE;

				WWWForm form = new WWWForm();
				form.AddField("message_id", cm.messageId);
				form.AddField("user_id", userInfo.getUserId());

				WWW www = new WWW(url, form);
				// The coroutine runs on this row, so destroying the row before the reply arrives
				// ends the wait.
				StartCoroutine(WaitForMessageDeleteRequest(www));
				break;
			}
		}
	}
	
	/// <summary>
	/// Expects a JSON object whose "error" object holds "error_code", where "000" means success.
	/// The entry then leaves messageList, and the row goes to the list manager for a grid
	/// reposition, or is destroyed directly when no list is open. Transport errors are only
	/// printed.
	/// </summary>
	private IEnumerator WaitForMessageDeleteRequest(WWW www)
	{
		yield return www;
		if (www.error == null) {
			print("result = " + www.text);
			var jsonFullDic = (Dictionary<string, object>)Json.Deserialize(www.text);
			var requestErrorDic = (Dictionary<string, object>)jsonFullDic["error"];
			if (requestErrorDic["error_code"].ToString() ==  "000") {
				for (  int i=0; i<userInfo.messageList.Count; i++ )
				{
					CMessage cm = userInfo.messageList[i];
					if ( cm.messageId == message_id.ToString())
					{
						userInfo.messageList.Remove(cm);
						if ( messageListMgr ) {
							messageListMgr.deleteMessage(this.gameObject);
						} else {
							Destroy(this.gameObject);
						}
					}
				}
			}
		}
		else {
			print("WWW Error : " + www.error);
		}
	}
}
