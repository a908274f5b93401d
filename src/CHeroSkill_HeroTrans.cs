/*
 * Plays a transformation effect on the hero at the start and the end of a fixed-length skill.
 * SkillShot shows the start effect and starts SkillTimer. After transTime seconds, SkillTimer runs
 * SkillComplate, which shows the end effect and notifies the hero.
 */
using UnityEngine;
using System.Collections;

public class CHeroSkill_HeroTrans : CHeroSkill {
	public float transTime;
	public float transStartPosY;
	public float transEndPosY;

	protected Object transEffectPrefab;

	// Use this for initialization
	void Start () {
		string transEffectPrefabPath = CCommonDefine.GetHeroTransEffectPrefab (hero.unitName);
		
		transEffectPrefab = Resources.Load (transEffectPrefabPath);
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	public override void SkillReady(){
	}
	
	public override IEnumerator SkillTimer(){
		yield return new WaitForSeconds (transTime);

		SkillComplate ();
	}
	
	public override void SkillShot(){
		HeroTransEffectShow (transStartPosY);
		
		StartCoroutine ("SkillTimer");
	}

	public override void SkillComplate(){
		HeroTransEffectShow (transEndPosY);

		hero.SendMessage (skillName + "Complate");
	}

	/// <summary>
	/// The effect is offset vertically only: a hero at y 2 with an effect_y of 1.5 gives y 3.5.
	/// Each effect is destroyed after 0.5 seconds.
	/// </summary>
	public void HeroTransEffectShow(float effect_y){
		Vector3 effect_pos = new Vector3 (hero.transform.position.x, 
		                                  hero.transform.position.y + effect_y, 
		                                  hero.transform.position.z);
		
		GameObject effect = (GameObject)Instantiate (transEffectPrefab, 
		                                             effect_pos, 
		                                             Quaternion.identity);
		
		Destroy (effect, 0.5f);
	}
}
