using UnityEngine;
using System;						// exception을 쓰기 위함.
using System.Collections;			// ArrayList를 쓰기 위함.
using System.Collections.Generic;	// Dictionary을 쓰기 위함.

public class CSkillAttackZone_ContinueDamage : CSkillAttackZone {

	protected override void Awake() {
		base.Awake();
	}

	protected override void Start() {
		base.Start();
		// 지속되는 공격구역이기 때문에 시간을 정해서 그 시간이 지나면 사라지게 해야 한다.
		CreateSkillAttackZoneTimer();
	}
	
	public override void StartMonsterAttack(string monster_id) {
		if(attackMonsterMap.ContainsKey(monster_id)) {
			attackMonsterMap[monster_id].SendMessage("ContinueDamageZone", attackInfo);
		}
	}
	
	/// <summary>
	/// The zone lives for shotLifeTime seconds, and the timer starts from Start.
	/// </summary>
	protected override IEnumerator SkillAttackZoneTimer() {
		yield return new WaitForSeconds(attackInfo.shotLifeTime);
		DoDestroy();
	}
	
	/// <summary>
	/// This is empty, so neither leaving the zone nor DoDestroy sends any stop message.
	/// </summary>
	public override void StopMonsterAttack(string monster_id) {}
}
