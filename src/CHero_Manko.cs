/*
 * Hero whose first skill goes through an animation: Skill1 only prepares it and
 * Skill1AnimationShot fires it. Skill2 starts the trap skill's SkillShot, and Skill2AnimationShot
 * spawns the trap bullet through SkillComplate. Each Complate callback returns shotAniType to
 * BASE.
 */
using UnityEngine;

public class CHero_Manko : CHero
{
    protected override void Awake()
    {
		base.Awake();
                
		// 스킬1 
		skill1 = GetComponent<CHeroSkill_FastContinueAttack>();
		skill2 = GetComponent<CHeroSkill_TrapShot>();

        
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
		skill1.SkillShot();
	}
	
	public override void Skill2AnimationShot()
	{
		skill2.SkillComplate();
	}
	
	// 스킬1 사용
	public override void Skill1()
	{
		shotAniType = SHOT_ANI_TYPE.SKILL1;
		skill1.SkillReady();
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

    /// <summary>
    /// Sends NotificationCancelAll to the game modules object instead of showing an attack area.
    /// </summary>
    public override void ShowAttackColliderArea()
    {
        gameModules.SendMessage("NotificationCancelAll");
    }
}
