/*
 * Repeating variant of the instant summon for CMonster_CityEnvDestroyer6. The first CastReady
 * plays the skill animation at once. After that, each CastComplate waits 0.5 s, reports completion
 * and restarts CastTimer, which plays the animation again after castDelay. Cast summons without
 * completing, so completion depends on the monster's animation end.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CMonsterSkill_Summons : CMonsterSkill_InstantSummons {

	public CMonsterSkill_Summons()
	{
	}

	public override void CastReady()
	{
		// Later calls, such as each low-health hit, return here without restarting the cycle.
		if (isSkillStart == true) {
			return;
		}
		print ("연속발동1");
		isSkillStart = true;

		// isUse holds the caster in place until EndUse.
		isUse = true;
		CastAnimation (string.Empty);
	}

	public override IEnumerator CastTimer()
	{
		if (skillUseMonster.isDead == true) {
			yield break;
		}

		yield return new WaitForSeconds (castDelay);

		isUse = true;
		print ("연속발동2");

		CastAnimation (string.Empty);
	}

	public override void Cast()
	{
		CGameSound.PalyEffectSound (skillUseMonster.skillShotAudoiClip, transform.position, 1);

		SummonCast ();
	}

	public override void CastComplate()
	{
		EndUse ();

		StartCoroutine ("BeginMoveCoroutine");
	}

	IEnumerator BeginMoveCoroutine()
	{
		yield return new WaitForSeconds (0.5f);

		base.CastComplate ();
		StartCoroutine ("CastTimer");
	}

}
