/*
 * Shows a stage list header with a flag sprite and a nation name, and plays the button sound when
 * it starts. On close, it sends ViewWorldMap to the view manager and removes itself.
 */
using UnityEngine;

public class CStageListMgr : MonoBehaviour 
{
	public UISprite flagSprite;
	
	public UILabel nationName;
	// Use this for initialization
	void Start () 
	{
		// The sound plays only when the stored setting parses to false; bool.Parse throws on any
		// value other than "true" or "false".
		string buttonSound = PlayerPrefs.GetString(MJCommonDefine.SETTING_SOUND_ON_OFF,"false");
		
		Debug.Log(buttonSound);
		
		if(!bool.Parse(buttonSound))
		{
			Debug.Log ("A");
			AudioSource bgm = this.gameObject.AddComponent<AudioSource>();
            bgm.clip = Resources.Load(MJCommonDefine.SOUND_COMMON_BUTTON) as AudioClip;
            bgm.Play();
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	
	public void setInfo(string flag, string nation_name)
	{
		flagSprite.spriteName = flag;
		nationName.text = nation_name;
	}
	
	void closeStageList()
	{
		// The list is hidden at once and destroyed one second later.
		GameObject.Find("View Mgr").SendMessage("ViewWorldMap");
		this.gameObject.SetActive (false);
		Destroy(this.gameObject, 1f);
	}
	
}
