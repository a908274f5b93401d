/*
 * Hits each monster once with HitMonster when it enters, because the base class ignores repeated
 * entries, and does nothing when it leaves. After CreateSkillAttackZoneTimer is called, the zone
 * is destroyed shotLifeTime seconds later.
 */
using UnityEngine;
using System;						// exception을 쓰기 위함.
using System.Collections;			// ArrayList를 쓰기 위함.
using System.Collections.Generic;	// Dictionary을 쓰기 위함.

public class CSkillAttackZone_MultiDamage : CSkillAttackZone {
	
	protected override void Awake() {
		base.Awake();
	}
	
	public override void StartMonsterAttack(string monster_id) {
		if(attackMonsterMap.ContainsKey(monster_id)) {
			attackMonsterMap[monster_id].SendMessage("HitMonster", attackInfo);
		}
	}

	protected override IEnumerator SkillAttackZoneTimer() {
		yield return new WaitForSeconds(attackInfo.shotLifeTime);
		DoDestroy();
	}

	public override void StopMonsterAttack(string monster_id) {
		if(attackMonsterMap.ContainsKey(monster_id)) {}
	}
}
