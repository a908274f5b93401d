using UnityEngine;

public class CHero_Morae : CHero
{
	protected override void Awake()
	{
		base.Awake();

		// Both skills are totems on the same object, so the order of GetComponents decides which
		// is skill 1; fewer than two components throws.
		CHeroSkill_HeroAreaTotem[] skils = GetComponents<CHeroSkill_HeroAreaTotem>();
        skill1 = skils[0];
		skill2 = skils[1];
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

    }

    public override void Skill2AnimationShot()
    {

    }
    
    // 스킬1 사용
    public override void Skill1()
	{
		shotAniType = SHOT_ANI_TYPE.SKILL1;
		skill1.SkillShot();
	}
	
	// 스킬 2 사용
	public override void Skill2()
	{
		shotAniType = SHOT_ANI_TYPE.SKILL2;
		skill2.SkillShot();
	}
	
	// 스킬1이 완료되었을때 콜됨.
	public override void Skill1Complate()
	{
		shotAniType = SHOT_ANI_TYPE.BASE;
	}
	
	// 스킬2가 완료되었을때 콜됨.
	public override void Skill2Complate()
	{
		shotAniType = SHOT_ANI_TYPE.BASE;
	}
}
