/*
 * Declares a hero skill's hooks: setup from attack info and button position, readiness, a
 * coroutine timer, shot, completion and directional animation.
 */
using System.Collections;

using UnityEngine;

public interface IHeroSkill
{
	void InitSkill (CAttackInfo skill_attack_info, Vector3 skill_button_position);

	void SkillReady();
    IEnumerator SkillTimer();

    void SkillShot ();

    void SkillComplate ();

    void SkillAnimation (string direction_name);
}
