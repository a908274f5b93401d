/*
 * Heals nearby monsters in repeated rounds. CastReady starts a CastTimer loop that calls Cast
 * every castTime seconds until the caster dies. Cast is ignored while a round runs. A round ticks
 * HpUpCoroutine once a second for initHpCount ticks. CastComplate then restores the count and
 * clears the flags.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CMonsterSkill_HpUp : CMonsterSkill {

	public int initHpCount;
	protected int hpUpCount;

	public AudioClip skillAudioClip = null;

	public CMonsterSkill_HpUp()
	{
	}

	public override void InitCast(CMonster monster)
	{
		base.InitCast (monster);

		// The per-round tick budget is refilled here and again in CastComplate.
		hpUpCount = initHpCount;
	}

	protected override void Update()
	{
		base.Update ();
	}

	public override void CastReady()
	{
		StartCoroutine ("CastTimer");
	}

	public override IEnumerator CastTimer()
	{
		// Death is checked only at the start of each loop pass, so one pending wait still
		// finishes.
		if (skillUseMonster.isDead == true) {
			yield break;
		}

		isSkillIng = true;

		Cast ();

		yield return new WaitForSeconds (castTime);

		StartCoroutine ("CastTimer");
	}

	public override void Cast()
	{
		if (isUse == true) {
			return;
		}

		skillUseMonster.monsterAniType = CMonster.MONSTER_ANI_TYPE.SKILL;

		isUse = true;

		StartCoroutine ("HpUpCoroutine");
	}


	IEnumerator HpUpCoroutine()
	{
		// With initHpCount 3, heals happen at 0, 1 and 2 seconds and the round completes on the
		// fourth pass; with 0 it completes at once.
		if (hpUpCount <= 0) {
			CastComplate ();
			yield break;
		}
		hpUpCount--;

		MultiMonsterHpUp ();
		yield return new WaitForSeconds (1);
		StartCoroutine ("HpUpCoroutine");
	}

	public override void CastComplate()
	{
		hpUpCount = initHpCount;

		isUse = false;
		isSkillIng = false;
		base.CastComplate ();
	}

	public void MultiMonsterHpUp()
	{
		CGameSound.PalyEffectSound (skillAudioClip, transform.position, 1);

		// Radius 1 around the caster's targetPos, limited to the "Monster" layer.
		Collider2D[] hit = Physics2D.OverlapCircleAll(skillUseMonster.targetPos.position, 1, 1 << LayerMask.NameToLayer("Monster"));

		foreach( Collider2D t in hit)
		{
			if (t.tag != "Monster") {
				continue;
			}

			string name = t.GetComponent<CMonster> ().monsterName;
			// Skips every monster sharing the caster's monsterName, which includes the caster
			// itself.
			if (name == skillUseMonster.monsterName == true) {
				continue;
			}

			t.gameObject.SendMessage ("HpUp", 10f);
		}
	}
		
}
