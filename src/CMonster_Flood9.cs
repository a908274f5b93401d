/*
 * Monster that starts the area-heal skill five seconds after Start; the skill then repeats on its
 * own every castTime seconds. Each heal round's completion message ends the skill animation
 * through Skill1Complate.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CMonster_Flood9 : CMonster {

	public float skillCoolTime;

	public CMonster_Flood9()
	{
	}

	protected override void Awake()
	{
		base.Awake ();
		// Binding in Awake means the caster is set before the delayed cast.
		skill1 = GetComponent<CMonsterSkill_HpUp> ();
		skill1.InitCast (this);
	}

	protected override void Start()
	{
		base.Start ();

		StartCoroutine ("CastStartCroutine");
	}

	IEnumerator CastStartCroutine()
	{
		yield return new WaitForSeconds (5);
		Skill1Cast ();
	}

	protected override void MovePath()
	{


		base.MovePath ();
	}


	public override void Skill1Cast ()
	{

		// A monster that died during the 5 s wait never starts the heal loop.
		if (isDead == true) {
			return;
		}

		skill1.CastReady ();
	}

	public override void Skill1Complate ()
	{
		base.SkillEndAnimation ();
	}



}
