/*
 * Shows a sequence of tutorial dialogue pages, each with text, a speaker sprite, a speaker name
 * and an optional image, and pauses the game while it is open. Awake raises the static open flag
 * on CTutorialPopupMgr. Init stores the page list and receiver, fills in the first page, takes a
 * touch lock and stops time. Next advances one page, and after the last page it calls Close. Close
 * restores the touch lock and time, reports the step name to the receiver, clears the flag and
 * destroys the object.
 */
using UnityEngine;
using System.Collections.Generic;


public class CTutorialDialogue : MonoBehaviour {

	public UILabel textLabel;
	public UILabel nameLabel;
	public UISprite character;
	public UI2DSprite content;
	public GameObject dialogue;

	protected GameObject Receiver;
	public List<CPopupInfo> popupInfo;
	protected int index;
	protected CTouchManager touchManager;

	public string babyTreeName = "아기나무";

	protected string tutorialStepName;
	protected bool isAlreadyTouchLock;

	protected UserInfo userInfo;
	protected CStageInfo stageInfo;

	void Awake(){
		CTutorialPopupMgr.IsDialogueOpen = true;
	}

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void Init (GameObject complate_event_object, string tutorial_step_name, List<CPopupInfo> p_info) {
		Receiver = complate_event_object;
		popupInfo = p_info;
		tutorialStepName = tutorial_step_name;

		SetPopupData ();

		touchManager = GameObject.Find ("GameModules").GetComponent<CTouchManager> ();

		// The lock is taken only if none exists yet, so Close later releases only a lock that this
		// dialogue took.
		if(touchManager.IsPreCreateTouchLock () == false){
			isAlreadyTouchLock = false;
			touchManager.TouchLockOn ();
		}else{
			isAlreadyTouchLock = true;
		}

		// A time scale of zero freezes time-driven gameplay until Close sets it back to 1.
		Time.timeScale = 0f;

		transform.position = new Vector3 (0f, 0f, 0f);

		dialogue.SetActive (true);
	}

	public void Next () {
		index++;
		// With three pages, the third Next makes index 3 and closes the dialogue.
		if(index == popupInfo.Count){
			Close ();
			return;
		}

		SetPopupData ();
	}

	public void SetPopupData () {
		// Index must be inside popupInfo, so an empty list throws on the first call from Init.
		if (popupInfo [index] != null) {
			textLabel.text = popupInfo[index].labelText;
			Debug.Log(popupInfo [index].imagePath);

			character.spriteName = popupInfo [index].character;
			nameLabel.text = GetName (popupInfo [index].character);

			// An empty imagePath leaves the previous page's image in place.
			if (popupInfo [index].imagePath.Length > 0) {
				content.sprite2D = Resources.Load<Sprite> (popupInfo [index].imagePath);
			}
			
		}
	}

	public void Close () {
		if(isAlreadyTouchLock == false){
			touchManager.TouchLockOff ();
		}
		isAlreadyTouchLock = false;

		Time.timeScale = 1f;

		if(Receiver != null){
			Receiver.SendMessage ("TutorialStepComplated", tutorialStepName);
		}

		CTutorialPopupMgr.IsDialogueOpen = false;
		Destroy (gameObject);
	}

	public string GetName (string name) {
		GameObject goGameInfo = GameObject.Find("GameInfo");
		GameObject goGameStageInfo = GameObject.Find("GameStageInfo");
		
		if (goGameInfo != null)
			userInfo = goGameInfo.GetComponent<UserInfo>();	
		
		if (goGameStageInfo != null)
			stageInfo = goGameStageInfo.GetComponent<CStageInfo>();
		
		// 스테이지 정보가 있으면, 나무 이름을 셋팅해준다.
		if(stageInfo != null) {
			// On stage0 the name comes from PlayerPrefs. Otherwise it comes from the user info for
			// the stage id. If neither object is found, the name and the cached components from
			// earlier calls are kept.
			if(stageInfo.stageName == "stage0" ) {
				babyTreeName = PlayerPrefs.GetString("TUTORIALTREENAME");
			} else {
				// 나무 이름 셋팅
				if(userInfo != null) {
					babyTreeName = userInfo.getStageTreeName(stageInfo.stageId);
				}
			}
		}

		Debug.Log("baby tree name : " + babyTreeName );

		// The three Baby_ keys show the tree name, and every other key is looked up through
		// Localization.
		switch (name) {
			case "Baby_Brave":
			case "Baby_Afraid":
			case "Baby_Sad":

			return babyTreeName;

			default:

			return Localization.Get(name);
		}
	}
}
