/*
 * Trap that, when triggered, sends HitMonster only to the first collider found on the Monster
 * layer within 0.5 units, then destroys itself.
 */
using System;
using UnityEngine;

// ------------------------------------------------
// <summary>
// Single Target 공격하는 오브젝트
//</summary>
// ------------------------------------------------
public class CTrap_SingleBoom : CTrap
{
    public override void InitTrap(CAttackInfo attack_info)
    {
        base.InitTrap(attack_info);
    }

    public override void Boom()
    {
        Collider2D[] monsters = Physics2D.OverlapCircleAll(transform.position, 0.5f, 1 << LayerMask.NameToLayer("Monster"));

        if (monsters.Length <= 0)
        {
            return;
        }

        if (monsters[0] == null)
        {
            return;
        }

        // If that first collider lacks the Monster tag, the trap returns without trying the others
        // and stays in place.
        if (monsters[0].tag != "Monster")
        {
            return;
        }

        CAttackInfo attack_info = new CAttackInfo(trapAttackInfo);
        monsters[0].gameObject.SendMessage("HitMonster", attack_info);

        DoDestory();
    }
}
