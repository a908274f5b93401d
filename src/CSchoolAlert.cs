using UnityEngine;

public class CSchoolAlert : MonoBehaviour {

	protected CSchoolListMgr schoolListMgr;
	public UILabel schoolLabel;

	// Use this for initialization
	void Start () 
	{
		// The list manager is found by its instantiated clone name, so renaming the prefab or
		// spawning a second copy breaks this lookup.
		schoolListMgr = GameObject.Find("SchoolSelectList(Clone)").GetComponent<CSchoolListMgr>();
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	//n번 재선택 버튼
	public void ReSelect()
	{
		Debug.Log("ReSelect");

		// Notify the list manager before destroying this popup; the manager itself schedules its
		// own destruction.
		schoolListMgr.reselect();

		Destroy(gameObject);
	}

	//나중에하기 버튼
	public void Close()
	{
		Debug.Log("Close");

		schoolListMgr.close();

		Destroy(gameObject);
	}

	//네 버튼
	public void confirm()
	{
		schoolListMgr.confirmAlertSchool();

		Destroy(gameObject);
	}

	//보상 알람 닫기
	public void rewardConfirm() 
	{
		Debug.Log("rewardConfirm");

		schoolListMgr.goInfiniteGuide();

		Destroy(gameObject);
	}
}
