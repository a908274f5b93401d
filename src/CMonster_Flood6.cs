/*
 * Monster running the tree-people slowing skill from Start onward. It stops on its path while the
 * skill is in use, and forwards animation calls to the skill's Cast and CastComplate.
 */
using UnityEngine;

public class CMonster_Flood6 : CMonster {

	public float limitMovePercent;

	public CMonster_Flood6()
	{
	}

	protected override void Awake()
	{
		base.Awake ();
	}

	protected override void Start()
	{
		skill1 = GetComponent<CMonsterSkill_SlowTreePeople> ();
		skill1.InitCast (this);

		// Starts the skill's CastTimer loop, which repeats for the monster's lifetime.
		skill1.CastReady ();

		base.Start ();
	}

	protected override void MovePath()
	{
		// isUse is set when the skill animation begins and cleared in CastComplate.
		if (skill1.IsUse () == true) {
			return;
		}

		base.MovePath ();
	}
		
	public override void HitMonster (CAttackInfo attack_info)
	{
		base.HitMonster (attack_info);
	}

	public override void SkillEndAnimation()
	{
		base.SkillEndAnimation ();
		skill1.CastComplate ();
	}

	public override void Skill1Cast ()
	{
		base.Skill1Cast ();
		skill1.Cast ();

	}

	/// <summary>
	/// The skill restarts its own timer, so its completion message needs nothing here.
	/// </summary>
	public override void Skill1Complate ()
	{
	}
}
