/*
 * Spawns tutorial UI prefabs from Resources and hands each one its content and the object to
 * notify when it finishes. Each Open method loads its prefab, instantiates it, calls that
 * component's Init and returns the new object. The dialogue and text variants are placed at x =
 * -2000 instead of the origin and also start the Delay coroutine.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CTutorialPopupMgr : MonoBehaviour
{
	protected SortedDictionary<string, UIAtlas> tutorialPopupAtlasMap;
	protected SortedDictionary<string, Object> tutorialPopupPrefabMap;
	private Object TutorialPopupPref;
	private Object TutorialObjectPref;

	/// <summary>
	/// Static, so it is one value shared by every manager instance.
	/// </summary>
	public static bool IsDialogueOpen = false;
	
	// Use this for initialization
	void Awake()
	{
	}

	void Start()
	{

	}

	// Update is called once per frame
	void Update()
	{

	}

	/// <summary>
	/// Only logs and waits; StartCoroutine returns at once, so the code after it in the Open
	/// methods does not wait for this delay.
	/// </summary>
	IEnumerator Delay(float time)
	{
		Debug.Log("Delay = " + time);
		yield return new WaitForSeconds(time);
	}

	public GameObject OpenTutorialPopup(string popup_name, GameObject complate_event_object)
	{
		TutorialPopupPref = Resources.Load("Stage/Prefabs/Common/TutorialPopup");
		// The atlas path is built from the popup name, e.g. a name of X loads
		// Stage/Sprites/UI/Commons/Tutorial/Tutorial_X_Atlas; CTutorialPopup.Init reads its first
		// sprite, so the atlas must exist and hold at least one sprite.
		UIAtlas atlas = (UIAtlas)Resources.Load("Stage/Sprites/UI/Commons/Tutorial/Tutorial_" + popup_name + "_Atlas", typeof(UIAtlas));
		GameObject tutorial_go = (GameObject)Instantiate(TutorialPopupPref, Vector3.zero, Quaternion.identity);
		tutorial_go.GetComponent<CTutorialPopup>().Init(atlas, complate_event_object, popup_name);


		return tutorial_go;
	}

	public GameObject OpenTutorialImage(string popup_name, GameObject complate_event_object)
	{
		TutorialObjectPref = Resources.Load("Stage/Prefabs/Common/TutorialImage");
		GameObject tutorial_go = (GameObject)Instantiate(TutorialObjectPref, Vector3.zero, Quaternion.identity);
		tutorial_go.GetComponent<CTutorialImage>().Init(complate_event_object, popup_name);
		return tutorial_go;
	}

	public GameObject OpenTutorialDialogue(List<CPopupInfo> p_info, string tutorial_step_name, GameObject complate_event_object, float delayTime = 0)
	{
		// The coroutine is started by name, with delayTime as its single argument.
		StartCoroutine("Delay", delayTime);
		TutorialObjectPref = Resources.Load("Stage/Prefabs/Common/TutorialDialogue");
    
		// Spawned at x = -2000 instead of the origin; Init then receives the step name and the
		// popup infos.
		GameObject tutorial_go = (GameObject)Instantiate(TutorialObjectPref, new Vector3(-2000, 0, 0), Quaternion.identity);
		tutorial_go.GetComponent<CTutorialDialogue>().Init(complate_event_object, tutorial_step_name, p_info);
		return tutorial_go;
	}

	public GameObject OpenTutorialText(string text, string tutorial_step_name, GameObject complate_event_object, float delayTime = 0)
	{
		StartCoroutine("Delay", delayTime);
		TutorialObjectPref = Resources.Load("Stage/Prefabs/Common/TutorialText");

		GameObject tutorial_go = (GameObject)Instantiate(TutorialObjectPref, new Vector3(-2000, 0, 0), Quaternion.identity);
		tutorial_go.GetComponent<CTutorialText>().Init(complate_event_object, tutorial_step_name, text);
		return tutorial_go;
	}

	public GameObject OpenTutorialTooltip(string text, string tutorial_step_name, GameObject complate_event_object)
	{
		TutorialObjectPref = Resources.Load("Stage/Prefabs/Common/TutorialTooltip");
		GameObject tutorial_go = (GameObject)Instantiate(TutorialObjectPref, Vector3.zero, Quaternion.identity);
		tutorial_go.GetComponent<CTutorialTooltip>().Init(complate_event_object, tutorial_step_name, text);
		return tutorial_go;
	}
}
