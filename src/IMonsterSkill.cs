/*
 * Declares a monster skill's hooks: setup from its caster, readiness, an in-use flag, a coroutine
 * cast timer, casting, completion, animation and animation checks.
 */
using System.Collections;

public interface IMonsterSkill
{
    void InitCast(CMonster monster);

    void CastReady();

    void EndUse();

    bool IsUse();
    
    IEnumerator CastTimer();
    
    void Cast ();

    void CastComplate ();

    void CastAnimation (string direction_name);

	void StartCheckAnimation();
}
