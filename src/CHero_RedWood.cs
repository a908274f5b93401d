/*
 * Hero whose two skills fire at once on use, with no animation step and no change to the animation
 * type; the AnimationShot and Complate callbacks do nothing. Using skill 1 also ends the RedWood
 * skill tutorial step.
 */
using UnityEngine;

public class CHero_RedWood : CHero
{
	protected override void Awake()
	{
		base.Awake();
		
		// 스킬1 
		skill1 = GetComponent<CHeroSkill_TimeZoneAttack>();
		skill2 = GetComponent<CHeroSkill_HeroAreaTrap>();
    }
    
	protected override void Start()
	{
		base.Start();

        // The tutorial manager is looked up here, after base.Start, and Skill1 depends on it being
        // set.
        tutorialManager = GameObject.Find("GameStageInfo").GetComponent<CTutorialManager>();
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

    public override void Skill1()
    {
        skill1.SkillShot();
        tutorialManager.EndTutorialRedWoodSkill1();
    }

    public override void Skill2()
    {
        Debug.Log("RedWood Skill2 Use!!");
        skill2.SkillShot();
    }
    
    public override void Skill1Complate()
    {

    }
    
    public override void Skill2Complate()
    {

    }

    public override void Shot()
    {
        base.Shot();
    }
}
