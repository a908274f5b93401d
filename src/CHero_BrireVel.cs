/*
 * Hero that fires either its normal bullet or, while shotAniType is TRANS, a transformed bullet
 * carrying skill 1's attack info. Skill1 switches to TRANS, refreshes the animation and runs the
 * transform skill's SkillShot. Skill1Complate returns to BASE and refreshes again, so every Shot
 * between the two uses the transformed bullet.
 */
using System;
using UnityEngine;

public class CHero_BrireVel : CHero
{
	public UnityEngine.Object tranHeroBulletPrefab;		// 트랜스 히어로 총알 프리팹
	
	protected override void Awake()
	{
		base.Awake();
		
		skill1 = GetComponent<CHeroSkill_HeroTrans>();
		skill2 = GetComponent<CHeroSkill_HeroAreaTotem>();
       
    }
	
	protected override void Start()
	{
		base.Start();
	}
	
	// 기본 공격 발사
	public override void Shot()
	{
		if(fireAudioClip != null)
		{
			CGameSound.PalyEffectSound(fireAudioClip, transform.position, 1.0f);
		}
		
		GameObject bullet;
		
		// The skill-1 attack info is shared stage data, so the current target's position and id
		// are copied into it before each transformed bullet is initialised with it.
		if(shotAniType == SHOT_ANI_TYPE.TRANS)
		{
			// 총알 발사
			bullet = (GameObject)GameObject.Instantiate(tranHeroBulletPrefab, shotTransform.position, Quaternion.identity);
			
			// 스킬 Skill Info를 설정해준다.
			stageInfo.stageHeroInfo.skill1AttackInfo.targetMonsterPos = attackInfo.targetMonsterPos;
			stageInfo.stageHeroInfo.skill1AttackInfo.targetMonsterId = attackInfo.targetMonsterId;
			
			bullet.SendMessage("InitBullet", stageInfo.stageHeroInfo.skill1AttackInfo);
		}
		else
		{
			// 총알 발사
			bullet = (GameObject)GameObject.Instantiate(bulletPrefab, shotTransform.position, Quaternion.identity);
			bullet.SendMessage("InitBullet", attackInfo);
		}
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

    // 스킬 1 사용
    public override void Skill1()
	{
		shotAniType = SHOT_ANI_TYPE.TRANS;
		
		CheckAnimation();
		skill1.SkillShot();
	}
	
	// 스킬 2 사용
	public override void Skill2()
	{
		// Skill 2 changes the animation type but does not call CheckAnimation, unlike skill 1.
		shotAniType = SHOT_ANI_TYPE.SKILL2;
		
		skill2.SkillShot();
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
	}
}
