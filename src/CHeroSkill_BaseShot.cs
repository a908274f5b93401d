/*
 * Fires one bullet at the hero's current target and ends the skill when the shot's lifetime runs
 * out. SkillReady starts SkillTimer, which waits skillAttackInfo.shotLifeTime seconds and then
 * sends the completion message. SkillShot spawns the bullet on its own, and SkillAnimation picks a
 * trigger and a facing from the shot direction.
 */
using UnityEngine;
using System.Collections;

public class CHeroSkill_BaseShot : CHeroSkill {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	}

	public override void SkillReady(){
		// SkillReady only starts the timer and the bullet comes from SkillShot, so completion
		// after shotLifeTime doesn't depend on a shot having fired.
		StartCoroutine ("SkillTimer");
	}

	public override void SkillShot(){
		CGameSound.PalyEffectSound (skillAudioClip, hero.transform.position, 1);

		skillBullet = (GameObject)Instantiate(skillBulletPrefab, 
		                                     hero.shotTransform.position, 
		                                     Quaternion.identity);
		
		// The target fields are copied from the hero's normal attack just before InitBullet, so
		// the bullet follows whatever the hero targets at the moment of the shot.
		skillAttackInfo.targetMonsterId = hero.attackInfo.targetMonsterId;
		skillAttackInfo.targetMonsterPos = hero.attackInfo.targetMonsterPos;
		skillAttackInfo.targetType = hero.attackInfo.targetType;

		skillBullet.SendMessage("InitBullet", 
		                        skillAttackInfo);
	}

	public override IEnumerator SkillTimer(){
		yield return new WaitForSeconds (skillAttackInfo.shotLifeTime);
		SkillComplate ();
	}

	public override void SkillComplate(){
		hero.SendMessage (skillName + "Complate");
	}

	public override void SkillAnimation(string direction_name){
		AnimatorStateInfo currentState = hero.animator.GetCurrentAnimatorStateInfo(0);

		// Up directions use SBShot_BaseShot, plain Right or Left use SHShot_BaseShot, and down
		// directions use SShot_BaseShot. The Right or Left prefix picks the flip, and an unknown
		// direction changes nothing. A trigger is set only when that state isn't already playing.
		if (direction_name == "RightUp") {
			if(!currentState.IsName("SBShot_BaseShot")) {
				hero.animator.SetTrigger("SBShot_BaseShot");
			}

			CCommonUtil.RightFlip (hero.transform);
		} else if (direction_name == "LeftUp") {
			if(!currentState.IsName("SBShot_BaseShot")) {
				hero.animator.SetTrigger("SBShot_BaseShot");
			}

			CCommonUtil.LeftFlip (hero.transform);
		} else if (direction_name == "Right") {
			if(!currentState.IsName("SHShot_BaseShot")) {
				hero.animator.SetTrigger("SHShot_BaseShot");
			}

			CCommonUtil.RightFlip (hero.transform);
		} else if (direction_name == "Left") {
			if (!currentState.IsName("SHShot_BaseShot")) {
				hero.animator.SetTrigger("SHShot_BaseShot");
			}

			CCommonUtil.LeftFlip (hero.transform);
		} else if (direction_name == "RightDown") {
			if(!currentState.IsName("SShot_BaseShot")) {
				hero.animator.SetTrigger("SShot_BaseShot");
			}

			CCommonUtil.RightFlip (hero.transform);
		} else if (direction_name == "LeftDown") {
			if (!currentState.IsName("SShot_BaseShot")) {
				hero.animator.SetTrigger("SShot_BaseShot");
			}
			
			CCommonUtil.LeftFlip (hero.transform);
		}
	}
}
