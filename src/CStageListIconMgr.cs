using UnityEngine;

/// <summary>
/// One stage icon of a stage list (MJCommonDefine.STAGE_PREFAB_PATH). CStageButton and
/// CMessageDetailMgr fill it and switch the open or locked look and the episode marks. Tapping an
/// open stage selects it, pops up its behind story (when it has one), closes the list and opens
/// the stage guide; a locked stage only says so.
/// </summary>
public class CStageListIconMgr : MonoBehaviour {

	public UISprite icon;
	public UILabel stageName;
	public UILabel treeCountLabel;

	public string stageId;
	public GameObject stageList;				// 이 아이콘이 있는 스테이지 목록

	public bool stageOpen;
	public GameObject stageOpenObject;
	public GameObject stageLockObject;

	//에피소드 표시
	public GameObject episode1;
	public GameObject episode2;
	public GameObject episode3;

	void OnClick() {
		if(!stageOpen) {
			CErrorPage.PopUp(Localization.Get("menu_stagelist_lock"), "Default", this);
			return;
		}
		UserInfo userInfo = GameObject.Find("GameInfo").GetComponent<UserInfo>();
		userInfo.setStageSelect(stageId);
		userInfo.setStageBehindStory();
		Destroy(stageList);

		GameObject.Find("View Mgr").SendMessage("ViewStageGuide");
		CStageGuideMgr guideMgr = GameObject.Find("UI Root").transform.FindChild("Stage Guide").GetComponent<CStageGuideMgr>();
		guideMgr.setStageGuide(stageId, userInfo.getStageGrade(stageId), userInfo.getStageEpisode(stageId));
	}
}
