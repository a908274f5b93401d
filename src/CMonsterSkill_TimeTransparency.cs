/*
 * Makes the caster see-through for castTime seconds. Cast either plays a transparency animation or
 * sets the sprite's alpha to transparencyValue. It then starts a single CastTimer whose end
 * restores full opacity, clears both flags and reports completion. StartCheckAnimation turns on
 * the base class's direction tracking.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CMonsterSkill_TimeTransparency : CMonsterSkill {


	public bool hasTransparencyAnimation;
	/// <summary>
	/// Alpha used when there is no animation; 0.3 draws the sprite at 30% opacity.
	/// </summary>
	public float transparencyValue = 0.3f;


	public CMonsterSkill_TimeTransparency()
	{
	}

	public override void InitCast(CMonster monster)
	{
		base.InitCast (monster);
	}

	public override void CastReady()
	{
	}

	protected override void Update()
	{
		base.Update ();
	}

	public override IEnumerator CastTimer()
	{
		yield return new WaitForSeconds (castTime);
		CastComplate ();
	}

	public override void Cast()
	{
		// A cast already running, or animation tracking still on, blocks a new one.
		if (isUse == true) {
			return;
		}

		if (isSkillIng == true) {
			return;
		}

		isUse = true;

		if (hasTransparencyAnimation == true) {
			CastAnimation (string.Empty);
		} else {
			skillUseMonster.sprite.renderer.material.color = new Color(1,1,1,transparencyValue);
		}

		StartCoroutine ("CastTimer");
	}


	public override void CastComplate()
	{
		// Alpha is reset even on the animation path, where it was never lowered.
		skillUseMonster.sprite.renderer.material.color = new Color(1,1,1,1);
		isUse = false;
		isSkillIng = false;
		base.CastComplate ();
	}

	public override void StartCheckAnimation()
	{
		isSkillIng = true;
	}
}
