/*
 * Switches the world map and stage guide panels on and off by a state string, remembering one
 * previous state so ViewBack can return to it. The other public methods either call View with a
 * fixed state or instantiate a popup prefab from Resources and hide the world map directly, which
 * leaves the recorded states unchanged.
 */
using UnityEngine;
using System.Collections.Generic;

public class ViewMgr : MonoBehaviour {

	private List<GameObject> PrefabsPool;

	
	/// <summary>
	/// Only one step of history is kept: from WorldMap, View("StageGuide") then ViewBack returns to
	/// WorldMap, and a second ViewBack goes to StageGuide again, because each call overwrites
	/// previousState.
	/// </summary>
	private string currentState = "WorldMap";
	private string previousState = string.Empty;

	public GameObject WorldMap;
	public GameObject StageGuide;

	
	// Use this for initialization
	void Start () {
	}
	// Update is called once per frame
	void Update () {
		
	}
	
	public void View(string state) {
		previousState = currentState;
		currentState = state;
		
		// A state with no case, such as the empty initial previousState, changes neither panel but
		// is still recorded and still triggers the asset unload.
		switch(state) {
		case "WorldMap" :
			WorldMap.SetActive(true);
			WorldMap.SendMessage("stageMgrsetWorldMapInfo");

			StageGuide.SetActive(false);
			break;
		case "HeroBook" :
			WorldMap.SetActive(false);
			StageGuide.SetActive(false);
			break;
		case "StageGuide" :
			WorldMap.SetActive(false);
			StageGuide.SetActive(true);
			break;
		case "GoldBean" :
			WorldMap.SetActive(false);
			StageGuide.SetActive(false);
			break;
		case "off" :
			StageGuide.SetActive(false);
			WorldMap.SetActive(false);
			break;
		
		}

		Resources.UnloadUnusedAssets();
		Debug.Log("UnloadUnusedAssets");
	}

	public void ViewBack(){
		View(previousState);
	}	
	public void ViewOff() {
		View("off");	
	}

	public void ViewWorldMapSound() {
		// The popup sound plays only when the stored value parses as false, which includes a
		// missing key; a stored string other than true or false makes bool.Parse throw.
		string sound = PlayerPrefs.GetString(MJCommonDefine.SETTING_SOUND_ON_OFF,"false");

		if(!bool.Parse(sound)) {
			AudioSource source = this.gameObject.AddComponent<AudioSource>();
			source.clip = Resources.Load(MJCommonDefine.SOUND_COMMON_POPUP) as AudioClip;
			source.Play();
		}
		View("WorldMap");
	}
	
	public void ViewWorldMap() {	
		View("WorldMap");
	}

	public void ViewHeroBook() {
		Object prefTemp = Resources.Load(MJCommonDefine.HEROBOOK_PREFAB_PATH);
		Instantiate(prefTemp, new Vector3(0, 0, 0), Quaternion.identity);
		View("HeroBook");
		WorldMap.SetActive(false);
	}
	
	public void ViewStageGuide() {
		View("StageGuide");
	}
	
	public void ViewGoldBean() {
		Debug.Log("ViewGoldBean");
		Object prefTemp = Resources.Load(MJCommonDefine.GOLDBEAN_PREFAB_PATH);
		GameObject popupBackGround = Instantiate(prefTemp, new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
		CGoldBeanMgr popupMgr = popupBackGround.GetComponent<CGoldBeanMgr>();
		// Unity names instances with a (Clone) suffix, so mode is set to WORLDMAP only when no
		// hero book instance is open.
		if(GameObject.Find("HeroBookPref(Clone)") == null) {
			popupMgr.mode = "WORLDMAP";
		}
		WorldMap.SetActive(false);
	}
	
	public void ViewCertification() {
		Object prefTemp = Resources.Load(MJCommonDefine.CERTIFICATE_PREFAB_PATH);
		GameObject popupBackGround = Instantiate(prefTemp, new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
		// After parenting under UI Root, local position and scale are reset so the popup sits at
		// the root's origin at unit scale.
		popupBackGround.transform.parent = GameObject.Find("UI Root").transform;
		popupBackGround.transform.localPosition = new Vector3(0,0,0);
		popupBackGround.transform.localScale = new Vector3(1,1,1);
		WorldMap.SetActive(false);
	}
	
	public void ViewJewelry() {
		Debug.Log("ViewJewelry");
		Object prefTemp = Resources.Load(MJCommonDefine.JEWELRY_PREFAB_PATH);
		GameObject popupBackGround = Instantiate(prefTemp, new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
		CJewelryMgr popupMgr = popupBackGround.GetComponent<CJewelryMgr>();
		if(GameObject.Find("HeroBookPref(Clone)") == null) {
			popupMgr.mode = "WORLDMAP";
		}
		WorldMap.SetActive(false);
	}
		
	
	public void ViewSetting() {
		Instantiate(Resources.Load(MJCommonDefine.SETTING_PREFAB_PATH), new Vector3(0, 0, 0), Quaternion.identity);
		// Hides both panels once the settings prefab is created, and records off as the current
		// state.
		View("off");
	}
}
