/*
 * Represents one map button for a stage group. Init places and labels the button, and OnClick
 * builds a stage-list popup from prefabs that Awake loads before Start finds userInfo. OnClick
 * fills the "StageListGrid" object with one icon per stage in userInfo.stageGroupDic, pads it with
 * coming-soon placeholders up to stageCount, then sends ViewOff to "View Mgr". A button named
 * "StagePref" shows a coming-soon popup instead, and no list is built while an "Error(Clone)"
 * object exists.
 */
using UnityEngine;
using System.Collections.Generic;

public class CStageButton : MonoBehaviour {

	public UILabel stageLabel;
	public UISprite stageIcon;
	public UIButton stageIconButton;
	public string groupFlagSpriteName;
	public string groupFlagNameSpriteName;
	private bool stageOpen;
	public int stageCount;

	protected UserInfo	userInfo;
	/// <summary>
	/// Loaded in Awake from paths in MJCommonDefine; Instantiate fails if a path does not resolve
	/// to an asset.
	/// </summary>
	protected Object stageListPrefab;
	protected Object stagePrefab;
	protected Object commingSoonStageListPrefab;

	/// <summary>
	/// Set at the start of OnClick and cleared at its end; a call that arrives while it is set does
	/// nothing.
	/// </summary>
	protected bool		checkOpenStage;

	// Use this for initialization
	void Start () {
		if (!userInfo) {
			userInfo = GameObject.Find("GameInfo").GetComponent<UserInfo> ();
		}
		checkOpenStage = false;
	}

	void Awake () {
		stageListPrefab = Resources.Load (MJCommonDefine.STAGE_LIST_PREFAB_PATH);
		stagePrefab = Resources.Load (MJCommonDefine.STAGE_PREFAB_PATH);
		commingSoonStageListPrefab = Resources.Load (MJCommonDefine.COMMING_SOON_STAGE_PREFAB_PATH);
	}

	// Update is called once per frame
	void Update () {

	}

	/// <summary>
	/// The GameObject's name becomes stageID, which OnClick later uses as the stageGroupDic key and
	/// as a localization suffix. A closed stage gets an empty label but the same icon and position.
	/// </summary>
	public void Init(string stageID, Vector3 stagePosition, string stageIconName, bool playFrameAnimation, bool stage_open, string group_flag_sprite_name, int stage_count) {

		stageOpen = stage_open;
		groupFlagSpriteName = group_flag_sprite_name;
		stageCount = stage_count;
		if (stageOpen) {
			transform.localScale = new Vector3 (1, 1, 1);
			name = stageID;
			stageLabel.text = Localization.Get ("menu_groupinfo_name_"+stageID);
			transform.localPosition = stagePosition;
			stageIcon.spriteName = stageIconName;
			stageIconButton.normalSprite = stageIconName;
		} else {
			stageLabel.text = string.Empty;
			transform.localScale = new Vector3 (1, 1, 1);
			name = stageID;
			transform.localPosition = stagePosition;
			stageIcon.spriteName = stageIconName;
			stageIconButton.normalSprite = stageIconName;
			
		}
	}
	public void openStageList() {
		Instantiate (stageListPrefab,new Vector3(0,0,0),Quaternion.identity);
	}

	void OnClick() {
		if (checkOpenStage == false) {
			checkOpenStage = true;

			Debug.Log ("clicked Stage name : " + name);

			// Only two values of groupFlagNameSpriteName produce a popup; any other value leaves
			// the click with no visible effect.
			if (name == "StagePref") {		// 조림예정지
				if (groupFlagNameSpriteName == "네팔") {
					CErrorPage.PopUp (Localization.Get ("menu_groupinfo_name_nf") + "\n" + Localization.Get ("popup_comingsoon"), "Default", this);
				} else if (groupFlagNameSpriteName == "인도") {
					CErrorPage.PopUp (Localization.Get ("menu_groupinfo_name_in") + "\n" + Localization.Get ("popup_comingsoon"), "Default", this);
				}
			} else {
				GameObject errorPageObject = GameObject.Find ("Error(Clone)");
				if (errorPageObject == null) {

					GameObject stageListObject = Instantiate (stageListPrefab, new Vector3 (0, 0, 0), Quaternion.identity) as GameObject;
					// The group name must exist as a key in stageGroupDic, or the dictionary
					// lookup throws.
					if (name != "StagePref" & name != "KoreaStagePref") {
						List<CStage> stageList = userInfo.stageGroupDic [name];

						CStageListMgr stageListMgr = stageListObject.GetComponent<CStageListMgr> ();
						stageListMgr.setInfo (groupFlagSpriteName, Localization.Get ("menu_groupinfo_name_" + name));

						for (int i = 0; i < stageList.Count; i++) {
							GameObject iconObject = Instantiate (stagePrefab, new Vector3 (0, 0, 0), Quaternion.identity) as GameObject;
							// Prefixing the index gives each instance a distinct name that starts
							// with its position, such as "0…" and "1…".
							iconObject.name = i + iconObject.name;
							iconObject.transform.parent = GameObject.Find ("StageListGrid").transform;
							CStage stage = stageList [i];

							Debug.Log (userInfo.getStageEpisode (stage.stageId));
							CStageListIconMgr stageListIconMgr = iconObject.GetComponent<CStageListIconMgr> ();
							stageListIconMgr.icon.spriteName = stage.iconSpriteName;
							stageListIconMgr.stageName.text = Localization.Get (stage.stageId + "_stage_name");
							stageListIconMgr.stageId = stage.stageId;
							stageListIconMgr.stageList = stageListObject;

							// The first stage is always open, and each later stage opens once the
							// stage before it has a nonzero grade. With grades 2, 0, 0 the icons
							// are open, open and locked.
							if (i == 0) {
								stageListIconMgr.stageOpen = true;
							} else {
								CStage prevStage = stageList [i - 1];
								if (prevStage.grade == 0) {
									stageListIconMgr.stageOpen = false;
								} else {
									stageListIconMgr.stageOpen = true;
								}
							}

							if (stageListIconMgr.stageOpen) {
								stageListIconMgr.stageOpenObject.SetActive (true);
								stageListIconMgr.stageLockObject.SetActive (false);

								stageListIconMgr.episode1.SetActive (false);
								stageListIconMgr.episode2.SetActive (false);
								stageListIconMgr.episode3.SetActive (false);

								// Episode values 1 to 3 each show one marker; any other value
								// leaves all three markers hidden.
								if (userInfo.getStageEpisode (stage.stageId) == 1) {
									stageListIconMgr.episode1.SetActive (true);
								} else if (userInfo.getStageEpisode (stage.stageId) == 2) {
									stageListIconMgr.episode2.SetActive (true);
								} else if (userInfo.getStageEpisode (stage.stageId) == 3) {
									stageListIconMgr.episode3.SetActive (true);
								}
								stageListIconMgr.treeCountLabel.text = userInfo.getStageTreeCount (stage.stageId).ToString ();
							} else {
								stageListIconMgr.stageOpenObject.SetActive (false);
								stageListIconMgr.stageLockObject.SetActive (true);
							}
						}

						// Pads the list up to stageCount: with 3 stages and a stageCount of 5,
						// placeholders 3 and 4 are added. No placeholders are made when stageCount
						// is not larger than the stage count.
						for (int i = stageList.Count; i < stageCount; i++) {
							GameObject iconObject = Instantiate (commingSoonStageListPrefab, new Vector3 (0, 0, 0), Quaternion.identity) as GameObject;
							iconObject.name = i + iconObject.name;
							iconObject.transform.parent = GameObject.Find ("StageListGrid").transform;
						}
					} else if (name == "KoreaStagePref") {
						// The "KoreaStagePref" group lists only placeholders, stageCount of them,
						// under a fixed flag and title.
						CStageListMgr stageListMgr = stageListObject.GetComponent<CStageListMgr> ();

						stageListMgr.setInfo ("flag_korea", "대한민국");

						for (int i = 0; i < stageCount; i++) {
							GameObject iconObject = Instantiate (commingSoonStageListPrefab, new Vector3 (0, 0, 0), Quaternion.identity) as GameObject;
							iconObject.name = i + iconObject.name;
							iconObject.transform.parent = GameObject.Find ("StageListGrid").transform;
						}
					} else {
						CStageListMgr stageListMgr = stageListObject.GetComponent<CStageListMgr> ();

						stageListMgr.setInfo ("", "조림예정지");

						for (int i = 0; i < stageCount; i++) {
							GameObject iconObject = Instantiate (commingSoonStageListPrefab, new Vector3 (0, 0, 0), Quaternion.identity) as GameObject;
							iconObject.name = i + iconObject.name;
							iconObject.transform.parent = GameObject.Find ("StageListGrid").transform;
						}
					}

					// Sent only when a list was actually built.
					GameObject.Find ("View Mgr").SendMessage ("ViewOff");
				}
			}
			checkOpenStage = false;
		}
	}
}
