/*
 * Repeating speed-up skill for CMonster_Desert6, started by InitCast itself. Each CastTimer pass
 * clears isUse, waits castTime and plays the skill animation. Cast sets isUse, which stops the
 * caster's movement. CastComplate waits 0.5 s, reports completion and runs CastTimer again.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CMonsterSkill_TimeSpeedUp : CMonsterSkill {

	
	public CMonsterSkill_TimeSpeedUp()
	{
	}

	public override void InitCast(CMonster monster)
	{
		base.InitCast (monster);

		CastReady ();
	}

	public override void CastReady()
	{
		StartCoroutine ("CastTimer");
	}

	public override IEnumerator CastTimer()
	{
		if (skillUseMonster.isDead == true) {
			yield break;
		}

		// Clearing isUse here is what lets the caster move again after each round.
		EndUse ();

		yield return new WaitForSeconds (castTime);

		CastAnimation (string.Empty);
	}

	public override void Cast()
	{
		if (isUse == true) {
			return;
		}

		isUse = true;
	}

	/// <summary>
	/// Does not clear isUse itself; movement resumes only when the restarted CastTimer calls
	/// EndUse.
	/// </summary>
	public override void CastComplate()
	{
		StartCoroutine ("BeginMoveCoroutine");
	}

	IEnumerator BeginMoveCoroutine()
	{
		yield return new WaitForSeconds (0.5f);

		base.CastComplate ();
		StartCoroutine ("CastTimer");
	}

}
