/*
 * Slows monsters while they stand in the zone. Entering sends MoveInSlowZone with the move delay
 * speed, and leaving or destroying the zone sends MoveOutSlowZone. Once CreateSkillAttackZoneTimer
 * is called, the zone lasts moveDelayTime seconds, fires its Destroy animation trigger and is
 * removed 0.5 s later, e.g. 3 s of delay gives about 3.5 s in total.
 */
using UnityEngine;
using System;						// exception을 쓰기 위함.
using System.Collections;			// ArrayList를 쓰기 위함.
using System.Collections.Generic;	// Dictionary을 쓰기 위함.

public class CSkillAttackZone_AreaSlow : CSkillAttackZone {
	protected Animator animator;

	protected override void Awake() {
		base.Awake();
		animator = GetComponentInChildren<Animator>();
	}

	public override void StartMonsterAttack(string monster_id) {
		if(attackMonsterMap.ContainsKey(monster_id)) {
			attackMonsterMap[monster_id].SendMessage("MoveInSlowZone", attackInfo.moveDelaySpeed);
		}
	}
	
	protected override IEnumerator SkillAttackZoneTimer() {
		Debug.Log("Multi Shot Attack Zone Delay Time : " + attackInfo.moveDelayTime.ToString());
		yield return new WaitForSeconds(attackInfo.moveDelayTime);
		animator.SetTrigger("Destroy");
		yield return new WaitForSeconds(0.5f);
		DoDestroy();
	}

	public override void StopMonsterAttack(string monster_id) {
		if(attackMonsterMap.ContainsKey(monster_id)) {
			attackMonsterMap[monster_id].SendMessage("MoveOutSlowZone");
		}
	}
}
