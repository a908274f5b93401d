using UnityEngine;

public class CMenuAnimation : MonoBehaviour
{
	// Use this for initialization
	void Start()
	{
	}
	
	// Update is called once per frame
	void Update()
	{
	}
	
	// 생성 애니메이션 종료 이벤트
	public void CreateMenuAnimationEvent()
	{
		// The animator sits on the Frame child, so its events are passed up to the CMenu on the
		// parent.
		transform.parent.SendMessage("MenuCreateEndAnimationEvent");
	}
	// 성장 애니메이션 종료 이벤트
	public void UpgradeMenuAnimationEvent()
	{
		transform.parent.SendMessage("MenuUpgradeEndAnimationEvent");
	}
}
