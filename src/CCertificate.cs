using UnityEngine;

/// <summary>
/// The level-up certificate (MJCommonDefine.CERTIFICATE_PREFAB_PATH) that the world map shows
/// after a level-up: the player's level, the reward (saved through UserInfo.levelUpReward) and a
/// button that brings the map back. Opened from the map's medal it shows the level only.
/// </summary>
public class CCertificate : MonoBehaviour {

	public UILabel levelLabel;
	public UILabel goldbeanLabel;
	public UILabel jewelryLabel;
	public GameObject btnOK;
	public GameObject btnGoToMap;

	private bool rewarded;

	// 보상 없이 열리면 (지도의 메달) 현재 레벨만 보이고 보상 줄은 숨긴다
	void Start()
	{
		if(rewarded) return;
		levelLabel.text = GameObject.Find("GameInfo").GetComponent<UserInfo>().getLevel();
		goldbeanLabel.gameObject.SetActive(false);
		jewelryLabel.gameObject.SetActive(false);
	}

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
		rewarded = true;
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
