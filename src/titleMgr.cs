using UnityEngine;

/// <summary>
/// The login screen manager on the IntroScene object named "titileMgr": logs in or joins, makes
/// the nickname, loads the home info into UserInfo and goes on to the menu. Only what other
/// scripts reach is here so far.
/// </summary>
public class titleMgr : MonoBehaviour {

	// 닉네임 만들기 취소
	public void cancelMakeNickName()
	{
	}

	// 홈 정보 다시 불러오기
	public void getHomeInfoLoad()
	{
	}

	// 이메일 회원 로그인
	public void login_tp3()
	{
	}
}
