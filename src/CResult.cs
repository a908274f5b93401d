/*
 * Drives the end-of-stage result screen. SetResultPage works out the gold reward and fills either
 * the win page or the lose page while a loading object is shown. PlayResult later hides the
 * loading object, reveals the chosen page and plays its sound. The isWin field links the two
 * calls, so SetResultPage must run first.
 */
using UnityEngine;

public class CResult : MonoBehaviour {
	public GameObject lose;
	public GameObject win;
	public GameObject loading;
	
	private bool isWin;
	public UserInfo userInfo;

	// Use this for initialization
	void Start () {		
		Debug.Log ("result Start");
	}
	
	// Update is called once per frame
	void Update () {}
	
	public void SetResultPage(string stage_level, bool is_win, int get_star, float die_percent, string stage_id)
	{
		if(userInfo == null) {
			userInfo = GameObject.Find("GameInfo").GetComponent<UserInfo>();
		}
		
		this.isWin = is_win;
		this.loading.SetActive (true);

		int userStar = userInfo.getStageGrade(stage_id);
		// The gold is truncated when cast to int for either page, e.g. 12.9 becomes 12.
		float resultGold = userInfo.getResultGold(stage_level, userStar, get_star, is_win, die_percent);
		if(this.isWin)
		{
			Debug.Log("userStar = " + userStar);
			this.win.GetComponent<CWinPage>().SetPage(stage_level, userStar, get_star, (int)resultGold, stage_id);
		}
		else
		{
			this.lose.GetComponent<CLosePage>().SetPage((int)resultGold);
		}
		Debug.Log("get_star = " + get_star);
	}
	
	public void PlayResult ()
	{
		this.loading.SetActive (false);
		if (this.isWin) 
		{
			this.win.SetActive (true);
			// Each call adds another AudioSource to this object.
			AudioSource source = this.gameObject.AddComponent<AudioSource> ();
			source.clip = Resources.Load(MJCommonDefine.SOUND_GAME_RESULT_WIN) as AudioClip;
			source.Play ();
		}
		else
		{
			this.lose.SetActive (true);
			AudioSource source = this.gameObject.AddComponent<AudioSource> ();
			source.clip = Resources.Load(MJCommonDefine.SOUND_GAME_RESULT_LOSE) as AudioClip;
			source.Play ();
		}
	}
}

public class CResultSmallPopup : MonoBehaviour {

	// Use this for initialization
	public void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {}
	
	private void Upgrade()
	{
		Debug.Log("upgrade");
		UserInfo user = GameObject.Find("GameInfo").GetComponent<UserInfo>();
		// Sets the status before the scene change, so the menu scene reads "HERO".
		user.status = "HERO";
		Application.LoadLevel("menuScene");
	} 
}
