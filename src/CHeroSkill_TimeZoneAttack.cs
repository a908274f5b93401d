/*
 * Creates a skill-use effect at the hero's x and y with z set to 1, plays the skill sound and
 * tells the effect to start its attack-zone timer.
 */
using UnityEngine;
using System.Collections;

public class CHeroSkill_TimeZoneAttack : CHeroSkill {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	public override void SkillReady(){
	}
	
	public override IEnumerator SkillTimer(){
		yield return null;
	}

	public override void SkillShot(){
		CGameSound.PalyEffectSound (skillAudioClip, hero.transform.position, 1);
		
		Vector3 skill_use_pos = new Vector3 (hero.transform.position.x, 
		                                     hero.transform.position.y, 
		                                     1);
		
		skillUseEffect = (GameObject)Instantiate (skillUseEffectPrefab, 
		                                           skill_use_pos, 
		                                           Quaternion.identity);

		skillUseEffect.SendMessage ("CreateSkillAttackZoneTimer");
	}

	/// <summary>
	/// SkillComplate is empty, and so is SkillReady, so this class sends no completion message to
	/// the hero.
	/// </summary>
	public override void SkillComplate(){
	}
	
	public override void SkillAnimation(string direction_name){

	}
}
