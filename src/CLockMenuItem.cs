using UnityEngine;

// 잠금 메뉴 아템
public class CLockMenuItem : CMenuItem
{
	// Use this for initialization
	protected override void Start()
	{
		base.Start();
	}
	
	// Update is called once per frame
	void Update()
	{
	}

	// 확인 버튼 취소
	public override void CancelConfirm()
	{
	}
}
