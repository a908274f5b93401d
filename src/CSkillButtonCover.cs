using UnityEngine;
using System;						// exception을 쓰기 위함.
using System.Collections;			// ArrayList를 쓰기 위함.
using System.Collections.Generic;	// Dictionary을 쓰기 위함.
using CMiniJSON;

public class CSkillButtonCover : MonoBehaviour {
	protected UnityEngine.Object destroyEffectPrefab;
	protected CStageInfo stageInfo;
	protected CTutorialManager tutorialManager;
	
	/// <summary>
	/// GameStageInfo must carry both CStageInfo and CTutorialManager.
	/// </summary>
	void Awake() {
		destroyEffectPrefab 		= Resources.Load(CCommonDefine.TUTORIAL_SKILLCOVER_DESTROY_EFFECT_PATH);
		
		stageInfo 					= GameObject.Find("GameStageInfo").GetComponent<CStageInfo>();
		tutorialManager				= stageInfo.GetComponent<CTutorialManager>();
	}

	// Use this for initialization
	void Start () {
		// 튜토리얼 스테이지가 아니면 본 객체를 제거
		if(stageInfo.stageName != "stage0") {
			// The cover is kept only on "stage0", and on any other stage it is removed in its
			// first frame.
			Destroy(this.gameObject);
		}
	}
	
	// Update is called once per frame
	void Update () {}
	
	public void DoDestroy(string skill_name) {
		// The coroutine is started by name, so the string must match the method name.
		StartCoroutine("CreateSkillUseTutorialInfoCoroutine", skill_name);
	}
	
	IEnumerator CreateSkillUseTutorialInfoCoroutine(string skill_name) {
		// 다음 스킬 사용 튜토리얼을 위해 현재 스킬커버의 정보 세팅하기 및 커버 제거
		yield return new WaitForSeconds(0.0f);
		GameObject destroy_effect = (GameObject)GameObject.Instantiate(destroyEffectPrefab, Vector3.zero, Quaternion.identity);
		// The effect is parented to the cover's parent so it outlives the cover, and local zero
		// puts it at the parent's origin.
		destroy_effect.transform.parent 		= this.transform.parent;
		destroy_effect.transform.localScale		= new Vector3(1.0f, 1.0f, 1.0f);
		destroy_effect.transform.localPosition 	= new Vector3(0.0f, 0.0f, 0.0f);
		tutorialManager.StartTutorialRedWoodSkill(skill_name);
		Destroy(this.gameObject);
	}

}
