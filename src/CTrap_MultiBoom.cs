/*
 * Trap that, when triggered, hits every Monster-tagged collider on the Monster layer within
 * multiArea. For each one it spawns the hit effect chosen by damageEffectShowType at the trap,
 * then it plays its sound and destroys itself.
 */
using System;
using UnityEngine;

// ------------------------------------------------
// <summary>
// 범위 공격하는 오브젝트
//</summary>
// ------------------------------------------------
public class CTrap_MultiBoom : CTrap
{
    public override void InitTrap(CAttackInfo attack_info)
    {
        base.InitTrap(attack_info);
    }

    public override void Boom()
    {
        Collider2D[] monsters = Physics2D.OverlapCircleAll(transform.position, trapAttackInfo.multiArea, 1 << LayerMask.NameToLayer("Monster"));

        // With nothing in range it returns before the sound and stays in place for the next
        // contact.
        if (monsters.Length <= 0)
        {
            return;
        }

        foreach (Collider2D monster_collider in monsters)
        {
            if (monster_collider.tag != "Monster")
            {
                continue;
            }

            // The effect is loaded and spawned once per monster hit, always at the trap's own
            // position.
            UnityEngine.Object ground_light_particle_obj = Resources.Load(CCommonDefine.GetShotHitEffectPrefab(trapAttackInfo.damageEffectShowType));
            Instantiate(ground_light_particle_obj, transform.position, Quaternion.identity);

            CAttackInfo attack_info = new CAttackInfo(trapAttackInfo);
            monster_collider.gameObject.SendMessage("HitMonster", attack_info);
        }

        CGameSound.PalyEffectSound(trapAudioClip, transform.position, 1.0f);
        DoDestory();
    }
}
