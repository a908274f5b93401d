/*
 * Trap that goes off as soon as InitTrap has stored its attack info. It hits every Monster-tagged
 * collider on the Monster layer within multiArea, then plays its sound.
 */
using UnityEngine;

// ------------------------------------------------
// <summary>
// 바로 범위 공격하는 오브젝트
//</summary>
// ------------------------------------------------
public class CTrap_InstantMultiBoom : CTrap
{
    public override void InitTrap(CAttackInfo attack_info)
    {
        base.InitTrap(attack_info);
        Boom();
    }

    public override void Boom()
    {
        Collider2D[] monsters = Physics2D.OverlapCircleAll(transform.position, trapAttackInfo.multiArea, 1 << LayerMask.NameToLayer("Monster"));

        // This trap is not destroyed afterwards, so a later trigger contact runs Boom again.
        foreach (Collider2D monster_collider in monsters)
        {
            if (monster_collider.tag != "Monster")
            {
                continue;
            }

            // Each monster gets its own CAttackInfo built from the stored one.
            CAttackInfo attack_info = new CAttackInfo(trapAttackInfo);
            monster_collider.gameObject.SendMessage("HitMonster", attack_info);
        }

        CGameSound.PalyEffectSound(trapAudioClip, transform.position, 1.0f);
    }
}
