/*
 * Hero whose first skill is an area attack around itself: Skill1 sets SKILL1 and triggers the
 * animation, and the animation's shot event spawns a visual effect at the hero before running the
 * attack. Skill2 fires the trap skill directly without changing shotAniType.
 */
using System;
using UnityEngine;

public class CHero_Somi : CHero
{
	public UnityEngine.Object skill1ShotPrefab;				// 스킬1 사용시 나타나는 이펙트 프리팹
	
	protected override void Awake()
	{
		base.Awake();
		
		skill1 = GetComponent<CHeroSkill_ZoneAttack>();
		skill2 = GetComponent<CHeroSkill_HeroAreaTrap>();
		
	}
	
	protected override void Start()
	{
		base.Start();
    }
    

    // 스킬 버튼을 생성한다.
    public override void CreateSkillButtons()
	{
    	// 스킬1 버튼 생성 오른쪽 
		skill1.InitSkill(stageInfo.stageHeroInfo.skill1AttackInfo, new Vector3(-150, 0, 0));
		
		// 스킬2 버튼 생성 오른쪽 
		skill2.InitSkill(stageInfo.stageHeroInfo.skill2AttackInfo, new Vector3(0, 0, 0));
	}
	
	public override void Skill1AnimationShot()
	{
		GameObject ani = (GameObject)Instantiate(skill1ShotPrefab, transform.position, Quaternion.identity);
		// The effect is tilted 45 degrees about the x axis after it is spawned.
		ani.transform.Rotate(new Vector3(45,0,0));
		
		skill1.SkillShot();
	}
	
	public override void Skill2AnimationShot()
	{ 
		
	}
	
	public override void Skill1()
	{
		shotAniType = SHOT_ANI_TYPE.SKILL1;
		skill1.SkillReady();
	}
	
	public override void Skill2()
	{
		skill2.SkillShot();
	}
	
	public override void Skill1Complate()
	{
		shotAniType = SHOT_ANI_TYPE.BASE;
	}
	
	public override void Skill2Complate()
	{
	}
}
