/*
 * Spell that hits a monster and pushes it by thrust. It acts at most once per monster id until
 * InitTotemAttackInfo resets the list.
 */
using UnityEngine;
using System.Collections.Generic;

public class CTotemIncantation_TargetAttack : CTotemIncantation
{
    public float thrust;
    protected List<string> attackedMonsterList;

    public override void InitTotemAttackInfo(CAttackInfo attack_info)
    {
        attackedMonsterList = new List<string>();

        base.InitTotemAttackInfo(attack_info);
    }

    public override void Incantation(CMonster monster)
    {
        if (monster.monsterInfo.level >= 6)
        {
            return;
        }

        // The sound plays before the repeat check, so a monster that was already hit still
        // triggers it but takes no damage.
        CGameSound.PalyEffectSound(totemEffectSound, transform.position, 1.0f);

        if (attackedMonsterList.Contains(monster.monsterId))
        {
            return;
        }

        monster.HitMonster(attackInfo);
        monster.MoveThrust(thrust);
        attackedMonsterList.Add(monster.monsterId);
    }

    public virtual void Incantations()
    {
    }
}
