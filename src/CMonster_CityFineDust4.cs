/*
 * Monster that turns transparent on its first hit via CMonsterSkill_TimeTransparency.
 * isTransparency is raised before the cast and cleared when the skill reports completion.
 */
using UnityEngine;

public class CMonster_CityFineDust4 : CMonster {


	protected int hitCount;

	public CMonster_CityFineDust4()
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
		hitCount++;

		// hitCount is never reset here, so the skill can fire only on the first hit; the hit's
		// damage still applies afterwards.
		if (hitCount == 1 && isTransparency == false) {
			isTransparency = true;
			Skill1Cast ();
		}


		base.HitMonster (attack_info);
	}

	public override void Skill1Cast ()
	{

		if (isDead == true) {
			print ("몬스터가 이미 사망한 상태라 스킬 시전을 할 수 없습니다.");
			return;
		}

		skill1.Cast ();
	}

	public override void Skill1Complate ()
	{
		isTransparency = false;
	}

}
