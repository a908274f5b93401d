using System.Collections;
using System.Collections.Generic;
using UnityEngine;

// 주변 공격 스킬
public class CHeroSkill_ZoneAttack : CHeroSkill
{
	// Use this for initialization
	void Start()
	{
	}
	
	// Update is called once per frame
	void Update()
	{
	}
	
	// 스킬 사용 준비 상태 
	public override void SkillReady()
	{
		SkillAnimation(hero.lastShotDirectionName);
	}
	
	public override IEnumerator SkillTimer()
	{
		yield return null;
		
	}
	
	// 스킬 사용 발사
	public override void SkillShot()
	{
		// 오디오 재생
		CGameSound.PalyEffectSound(skillAudioClip, hero.transform.position, 1.0f);

        // The effect is placed at z 1, at the hero's x and y.
        Vector3 skillUsePos = new Vector3(hero.transform.position.x, hero.transform.position.y, 1);
        skillUseEffect = (GameObject)GameObject.Instantiate(skillUseEffectPrefab, skillUsePos, Quaternion.identity);
		skillUseEffect.SendMessage("CreateSkillAttackZoneTimer");
		
		// Completion is reported as soon as the zone effect is created, not when the zone timer
		// ends.
		SkillComplate();
		
	}
	
	// 스킬 사용 애니메이션 이벤트로 사용될수 있음.
	public override void SkillComplate()
	{
		hero.SendMessage(skillName  + "Complate");
	}
	
	public override void SkillAnimation(string direction_name)
	{
        // Only layer 0 of the animator is checked before the trigger is set.
        AnimatorStateInfo currentBaseState = hero.animator.GetCurrentAnimatorStateInfo(0);

		// 애니메이션 사용중이 아닐 경우에만 사용하도록 한다.
		string triggerAniName = string.Empty;
			
		triggerAniName = "SShot_" + skillName;
        // The trigger is skipped while its state is already playing, so a repeated press does not
        // queue the animation twice.
        if (!currentBaseState.IsName(triggerAniName))
		{
			hero.animator.SetTrigger(triggerAniName);
		}
	}
}
