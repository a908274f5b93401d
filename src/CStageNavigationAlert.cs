/*
 * GoToMap clears the navigation bonus and returns to the world map, through "View Mgr" when it
 * exists and otherwise by loading "MenuScene". The alert then destroys itself.
 */
using UnityEngine;
using Facebook.MiniJSON;

public class CStageNavigationAlert : MonoBehaviour
{
	
	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
	
	public void GoToMap()
	{
		GameObject mgr = GameObject.Find("View Mgr");
		Debug.Log("Gotomap");
		if(mgr != null)
		{
			Debug.Log("Menu Scene!!!");
			// GameObject.Find only returns active objects, so this line needs "Stage Guide" to be
			// active.
			GameObject.Find("Stage Guide").GetComponent<CStageGuideMgr>().BonusSprite.SetActive(false);
			PlayerPrefs.SetString("NaviBonus", "False");
			mgr.SendMessage("ViewWorldMap");
		}
		else
		{
			PlayerPrefs.SetString("NaviBonus", "False");
			Application.LoadLevel("MenuScene");			
		}
		
		Destroy(this.gameObject);
	}
	
	public void Close()
	{
		Destroy(this.gameObject);
	}
}
