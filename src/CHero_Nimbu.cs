using System;
using UnityEngine;

public class CHero_Nimbu : CHero
{
	public UnityEngine.Object skill1ShotPrefab;								// 스킬1 사용시 나타나는 이펙트 
	
	protected override void Awake()
	{
		base.Awake();
		
		skill1 = GetComponent<CHeroSkill_GhostHero>();
		skill2 = GetComponent<CHeroSkill_MonsterLock>();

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
		
		// 스킬2 버튼 생성
		skill2.InitSkill(stageInfo.stageHeroInfo.skill2AttackInfo, new Vector3(0, 0, 0));
    }

    public override void Skill1AnimationShot()
    {
        skill1.SkillShot();
    }

    public override void Skill2AnimationShot()
    {
        skill2.SkillShot();
    }
    
	// 스킬 1 사용
	public override void Skill1()
	{
		shotAniType = SHOT_ANI_TYPE.SKILL1;
		// Both skills only start in SkillReady; the effect fires later from the animation events.
		skill1.SkillReady();
	}
	
	// 스킬 2 사용
	public override void Skill2()
	{
		shotAniType = SHOT_ANI_TYPE.SKILL2;
		skill2.SkillReady();
	}
	
	// 스킬1이 완료되었을때 콜됨.
	public override void Skill1Complate()
	{
		shotAniType = SHOT_ANI_TYPE.BASE;
		CheckAnimation();
	}
	
	// 스킬2가 완료되었을때 콜됨.
	public override void Skill2Complate()
	{
		shotAniType = SHOT_ANI_TYPE.BASE;
		CheckAnimation();
	}
}
