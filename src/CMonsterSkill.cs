/*
 * Base skill component that sits on the same GameObject as its monster. InitCast binds the caster.
 * While isSkillIng is set, Update re-aims the caster's skill animation each frame from its
 * movement. CastComplate reports back by sending skillName + "Complate" to the monster, so a skill
 * named "Skill1" calls the monster's Skill1Complate. Subclasses override CastReady, CastTimer,
 * Cast and CastComplate to form their own timing loops.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CMonsterSkill : MonoBehaviour, IMonsterSkill {

	public string skillName;		// 스킬 이름
	public bool isUse;				// 사용됨
	public float castTime;				// 시전 시간

	/// <summary>
	/// Null until InitCast; Update does nothing while it is unset.
	/// </summary>
	protected CMonster skillUseMonster = null;	// skill의 사용자

	protected CMonsterFactory monsterFactory = null;
	protected CGameLevel gameLevel = null;

	public bool isSkillIng = false;

	public CMonsterSkill()
	{
	}

	protected virtual void Awake()
	{
	}

	protected virtual void Start()
	{
		// Both components are looked up on the shared "GameModules" object and used by summoning
		// subclasses.
		monsterFactory = GameObject.Find ("GameModules").GetComponent<CMonsterFactory> ();
		gameLevel = GameObject.Find ("GameModules").GetComponent<CGameLevel> ();
	}


	public virtual void EndUse()
	{
		isUse = false;
	}

	public virtual bool IsUse()
	{
		return isUse;
	}

	public virtual void InitCast(CMonster monster)
	{
		skillUseMonster = monster;
	}

	public virtual void CastReady()
	{
		
	}

	public virtual IEnumerator CastTimer()
	{
		yield return null;
	}

	protected virtual void Update()
	{
		if (skillUseMonster == null) {
			return;
		}

		if (isSkillIng == true) {
			CheckSkillAnimation ();
		}
	}

	public virtual void Cast()
	{
	}

	public virtual void StartCheckAnimation()
	{
	}

	public virtual void CastComplate()
	{
		skillUseMonster.SendMessage (this.skillName + "Complate");
	}


	public virtual void CastAnimation(string direction_name)
	{
		// Marks the monster as animating a skill, which CheckSkillAnimation requires before it
		// does anything.
		skillUseMonster.monsterAniType = CMonster.MONSTER_ANI_TYPE.SKILL;

		AnimatorStateInfo anim_info = skillUseMonster.animator.GetCurrentAnimatorStateInfo (0);

		// Left and right share the side animation and the up directions share the back one; a
		// trigger is set only if that state is not already playing, so repeated calls do not
		// restart it.
		if (skillUseMonster.dir == CMonster.DIRECTION.LEFT) {
			if (anim_info.IsName ("Skill1") == false) {
				skillUseMonster.animator.SetTrigger ("Skill1");
			}
		} 
		else if (skillUseMonster.dir == CMonster.DIRECTION.LEFTUP) {
			if (anim_info.IsName ("BSkill1") == false) {
				skillUseMonster.animator.SetTrigger ("BSkill1");
			}
		} 
		else if (skillUseMonster.dir == CMonster.DIRECTION.RIGHT) {
			if (anim_info.IsName ("Skill1") == false) {
				skillUseMonster.animator.SetTrigger ("Skill1");
			}
		} 
		else if (skillUseMonster.dir == CMonster.DIRECTION.RIGHTUP) {
			if (anim_info.IsName ("BSkill1") == false) {
				skillUseMonster.animator.SetTrigger ("BSkill1");
			}
		}
	}

	// 스킬 애니메이션 체크
	public virtual void CheckSkillAnimation()
	{
		if (skillUseMonster.monsterAniType == CMonster.MONSTER_ANI_TYPE.NOT_USED) {
			return;
		}

		if (skillUseMonster.isDead == true) {
			return;
		}

		// Direction comes from how far the object moved since the last check, not from any target.
		Vector3 target_dir = this.gameObject.transform.position - skillUseMonster.previousPos;
		skillUseMonster.normalDirection = target_dir.normalized;

		AnimatorStateInfo anim_info = skillUseMonster.animator.GetCurrentAnimatorStateInfo (0);

		// Steepness is compared to tan(angle): with angle 30 (tan ≈ 0.577), a move of (1, 1) has
		// slope 1, so it picks RIGHTUP; (-1, 1) has slope -1, so it picks LEFTUP; a steep downward
		// move such as (1, -2) falls through to the plain RIGHT branch.
		float slope = target_dir.y / target_dir.x;

		// A purely vertical upward move gives slope +infinity and x = 0, so it counts as RIGHTUP;
		// a zero move gives NaN, no branch matches and the direction stays as it was.
		if((slope > Mathf.Tan(skillUseMonster.angle * Mathf.Deg2Rad)) && target_dir.x >= 0) {

			if (anim_info.IsName ("BSkill1Ing") == false) {
				skillUseMonster.animator.SetTrigger ("BSkill1Ing");
			}

			skillUseMonster.RightFlip ();
			skillUseMonster.dir = CMonster.DIRECTION.RIGHTUP;
		} 
		else if((slope < -Mathf.Tan(skillUseMonster.angle * Mathf.Deg2Rad)) && target_dir.x <= 0) {

			if (anim_info.IsName ("BSkill1Ing") == false) {
				skillUseMonster.animator.SetTrigger ("BSkill1Ing");
			}

			skillUseMonster.LeftFlip ();
			skillUseMonster.dir = CMonster.DIRECTION.LEFTUP;
		} else if(target_dir.x > 0) {

			if (anim_info.IsName ("Skill1Ing") == false) {
				skillUseMonster.animator.SetTrigger ("Skill1Ing");
			}

			skillUseMonster.RightFlip ();
			skillUseMonster.dir = CMonster.DIRECTION.RIGHT;
		}
		else if(target_dir.x < 0)
		{

			if (anim_info.IsName ("Skill1Ing") == false) {
				skillUseMonster.animator.SetTrigger ("Skill1Ing");
			}

			skillUseMonster.LeftFlip ();
			skillUseMonster.dir = CMonster.DIRECTION.LEFT;
		}

		// Saved every call so the next frame measures only that frame's movement.
		skillUseMonster.previousPos = this.gameObject.transform.position;
	}

}
