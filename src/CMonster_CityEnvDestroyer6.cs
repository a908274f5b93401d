/*
 * Boss-style monster that starts a repeating summon cycle once its hit points drop below limitHp.
 * It stands still while the summon skill is in use. Animation start and end calls are forwarded to
 * the skill's Cast and CastComplate.
 */
using UnityEngine;

public class CMonster_CityEnvDestroyer6 : CMonster {

	public int limitHp;

	public CMonster_CityEnvDestroyer6()
	{
	}

	protected override void Awake()
	{
		base.Awake ();
	}

	protected override void Start()
	{
		// The skill is bound before base.Start runs.
		skill1 = GetComponent<CMonsterSkill_Summons> ();
		skill1.InitCast (this);

		base.Start ();
	}

	protected override void MovePath()
	{
		if (skill1.IsUse () == true) {
			return;
		}

		base.MovePath ();
	}

	public override void HitMonster (CAttackInfo attack_info)
	{
		base.HitMonster (attack_info);

		// Checked after damage is applied; every later hit calls CastReady, which ignores repeats.
		if (monsterInfo.hp < limitHp) {
			skill1.CastReady ();
		}
	}
		
	public override void SkillEndAnimation()
	{
		base.SkillEndAnimation ();
		skill1.CastComplate ();
	}

	public override void Skill1Cast ()
	{
		print ("스킬 캐스트");
		base.Skill1Cast ();
		skill1.Cast ();

	}

	/// <summary>
	/// Receives the skill's completion message; the next round is scheduled by the skill itself in
	/// BeginMoveCoroutine.
	/// </summary>
	public override void Skill1Complate ()
	{
	}

}
