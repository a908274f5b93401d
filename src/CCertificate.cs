using UnityEngine;

/// <summary>
/// The level-up certificate (MJCommonDefine.CERTIFICATE_PREFAB_PATH) that the world map shows
/// after a level-up, with its reward. Only what other scripts reach is here so far.
/// </summary>
public class CCertificate : MonoBehaviour {

	// 레벨업 소리
	public void certificationSound(bool play)
	{
	}

	// 보상 표시, 골드빈과 보석
	public void reward(string goldbean, string jewelry)
	{
	}

	// 확인 버튼을 지도로 돌아가기로 바꾼다
	public void btnGoToMapChange()
	{
	}
}
