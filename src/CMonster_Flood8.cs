/*
 * Monster that turns transparent on a hit and ignores all damage while transparent. A cooldown
 * coroutine resets hitCount after skillCoolTime so a later hit can trigger it again. Animation
 * start enables the skill's direction tracking. Completion clears the flag and ends the skill
 * animation.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CMonster_Flood8 : CMonster {

	protected int hitCount;

	public float skillCoolTime;

	public CMonster_Flood8()
	{
	}

	protected override void Awake()
	{
		base.Awake ();

		skill1 = GetComponent<CMonsterSkill_TimeTransparency> ();
		skill1.InitCast (this);
	}

	protected override void Start()
	{
		base.Start ();
	}

	protected override void MovePath()
	{
		base.MovePath ();
	}

	public override void HitMonster (CAttackInfo attack_info)
	{
		// Counted before the transparency check, so ignored hits also raise hitCount.
		hitCount++;

		if (isTransparency == true) {
			return;
		}

		base.HitMonster (attack_info);

		// With skillCoolTime 5 and castTime 2, a hit at 0 s casts; hits at 0–2 s deal no damage; a
		// hit at 3 s makes hitCount 2 and does not cast; the next hit after 5 s casts again.
		if (hitCount == 1 && isTransparency == false) {
			isTransparency = true;
			Skill1Cast ();

			StartCoroutine ("SkillCoolTimeCroutine");
		}
	}


	IEnumerator SkillCoolTimeCroutine()
	{
		yield return new WaitForSeconds (this.skillCoolTime);

		hitCount = 0;
	}



	public override void Skill1Cast ()
	{
		if (isDead == true) {
			return;
		}
		skill1.Cast ();
	}

	public override void SkillStartAnimation()
	{
		skill1.StartCheckAnimation ();
	}

	public override void Skill1Complate ()
	{
		isTransparency = false;
		base.SkillEndAnimation ();
	}

}
