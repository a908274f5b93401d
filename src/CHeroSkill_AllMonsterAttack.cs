/*
 * Hits every monster that the monster factory currently tracks, in a single shot. SkillReady only
 * plays the cast animation for the hero's last shot direction. SkillShot sends HitMonster with
 * skillAttackInfo to each tracked monster, then reports completion to the hero right away, so
 * SkillTimer has nothing to wait for.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using System.Collections;

public class CHeroSkill_AllMonsterAttack : CHeroSkill {
	protected CMonsterFactory monsterFactory;

	// Use this for initialization
	void Start () {
		monsterFactory = GameObject.Find ("GameModules").GetComponent<CMonsterFactory> ();
	}
	
	// Update is called once per frame
	void Update () {
	}

	public override void SkillReady(){
		SkillAnimation (hero.lastShotDirectionName);
	}
	
	/*
	 * 데미지가 적용되는 시간을 표현하지 않고, SkillShot에서 곧 바로 적용시킨다.
	 * 
	 */
	public override IEnumerator SkillTimer(){
		yield return null;
	}
	
	public override void SkillShot(){
		/*
		 * 월드에 존재하는 모든 몬스터에게 데미지를 준다.
		 */
		GameObject[] monsters = monsterFactory.monsterMap.Values.ToArray();
		// The loop runs over an array copy of the factory's values, so a hit that changes the map
		// during the loop doesn't disturb it.
		foreach(GameObject monster_object in monsters) {
			monster_object.SendMessage("HitMonster", skillAttackInfo);
		}

		SkillComplate ();
	}

	public override void SkillComplate(){
		// The hero gets a message named after the skill: a skillName of X sends XComplate.
		hero.SendMessage (skillName + "Complate");
	}

	public override void SkillAnimation(string direction_name){
		string animation_name;

		AnimatorStateInfo currentState = hero.animator.GetCurrentAnimatorStateInfo(0);

		// Up directions fire SBShot_ZoneAttack, and the side and down directions fire
		// SShot_ZoneAttack. Any other name fires nothing. The composed animation_name only goes to
		// the log.
		if (direction_name == "RightUp" || direction_name == "LeftUp") {
			animation_name = "SBShot_" + skillName;
			Debug.Log ("animation name : " + animation_name);
			if (!currentState.IsName ("SBShot_ZoneAttack")) {
				hero.animator.SetTrigger("SBShot_ZoneAttack");
			}

		} else if (direction_name == "Right" 
		           || direction_name == "Left"
		           || direction_name == "RightDown" 
		           || direction_name == "LeftDown") {
			animation_name = "SShot_" + skillName;
			Debug.Log ("animation name : " + animation_name);
			if(!currentState.IsName("SShot_ZoneAttack")) {
				hero.animator.SetTrigger("SShot_ZoneAttack");
			}

		}
	}
}
