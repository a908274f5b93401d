using UnityEngine;

/// <summary>
/// One stage icon of a stage list (MJCommonDefine.STAGE_PREFAB_PATH). CStageButton and
/// CMessageDetailMgr fill it; the open or locked look and the episode marks are switched by them.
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
}
