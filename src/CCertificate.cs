using UnityEngine;

/// <summary>
/// The level-up certificate (MJCommonDefine.CERTIFICATE_PREFAB_PATH) that the world map shows
/// after a level-up: the player's level, the reward (saved through UserInfo.levelUpReward) and a
/// button that brings the map back.
/// </summary>
public class CCertificate : MonoBehaviour {

	public UILabel levelLabel;
	public UILabel goldbeanLabel;
	public UILabel jewelryLabel;
	public GameObject btnOK;
	public GameObject btnGoToMap;

	// 레벨업 소리, 효과음이 꺼져 있으면 울리지 않음
	public void certificationSound(bool play)
	{
		if(play && !bool.Parse(PlayerPrefs.GetString(MJCommonDefine.SETTING_SOUND_ON_OFF, "false"))) {
			AudioSource source = gameObject.AddComponent<AudioSource>();
			source.clip = Resources.Load(MJCommonDefine.SOUND_CERTIFICATE_LEVELUP) as AudioClip;
			source.Play();
		}
	}

	// 보상 표시, 골드빈과 보석을 서버에 저장
	public void reward(string goldbean, string jewelry)
	{
		UserInfo userInfo = GameObject.Find("GameInfo").GetComponent<UserInfo>();
		levelLabel.text = userInfo.getLevel();
		goldbeanLabel.text = goldbean;
		jewelryLabel.text = jewelry;
		userInfo.levelUpReward(int.Parse(goldbean), int.Parse(jewelry));
	}

	// 확인 버튼을 지도로 돌아가기로 바꾼다
	public void btnGoToMapChange()
	{
		btnOK.SetActive(false);
		btnGoToMap.SetActive(true);
	}

	public void goToMap()
	{
		Destroy(gameObject);
		GameObject.Find("View Mgr").SendMessage("ViewWorldMap");
	}
}
