/*
 * Monster that summons three others when it dies, then finishes its destruction. DoDestroy stores
 * the death type and casts the instant summon. The summon's completion message calls
 * Skill1Complate, which runs the base destruction with the stored type. Fence deaths skip the
 * summon.
 */
using UnityEngine;

public class CMonster_Flood4 : CMonster {

	protected string deadType;
	public CMonster_Flood4()
	{
	}

	protected override void Awake()
	{
		base.Awake ();
	}

	protected override void Start()
	{
		skill1 = GetComponent<CMonsterSkill_InstantSummons> ();
		skill1.InitCast (this);

		base.Start ();
	}

	public override void Skill1Complate ()
	{
		//다시 죽은 것을 실행
		base.DoDestroy (deadType);
	}

	public override void DoDestroy(string dead_type)
	{
		if (dead_type == CCommonDefine.TARGET_TYPE_FENCE) {
			base.DoDestroy (dead_type);
			return;
		}

		deadType = dead_type;
		// CastReady is a no-op for the instant summon; Cast spawns and reports completion, which
		// reaches Skill1Complate through SendMessage.
		skill1.CastReady ();
		skill1.Cast ();
	}

}
