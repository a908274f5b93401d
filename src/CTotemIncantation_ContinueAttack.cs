/*
 * Area spell that, once Incantations starts it, keeps repeating while the object lives. Each round
 * waits attackInfo.continueDamageTime seconds, plays the sound and spawns the effect. It then
 * sends HitMonster to every Monster-tagged collider on the Monster layer within
 * attackInfo.colliderArea.
 */
using UnityEngine;
using System.Collections;

// ------------------------------------------------
// <summary>
// 토템 연속 공격 마법
//</summary>
// ------------------------------------------------
public class CTotemIncantation_ContinueAttack : CTotemIncantation
{

    public override void InitTotemAttackInfo(CAttackInfo attack_info)
    {
        base.InitTotemAttackInfo(attack_info);
    }

    public override void Incantation(CMonster monster)
    {
    }

    public override void Incantations()
    {
        StartCoroutine("ContinueAttackCoroutine");
    }

    IEnumerator ContinueAttackCoroutine()
    {
        yield return new WaitForSeconds(attackInfo.continueDamageTime);

        CGameSound.PalyEffectSound(totemEffectSound, transform.position, 1.0f);

        // The effect is placed slightly right of and above the totem's pivot.
        Vector3 effect_position = new Vector3(transform.position.x + 0.1f, transform.position.y + 0.4f, transform.position.z);
        Instantiate(incantationEffectPrefab, effect_position, Quaternion.identity);

        Collider2D[] monsters = Physics2D.OverlapCircleAll(transform.position, attackInfo.colliderArea, 1 << LayerMask.NameToLayer("Monster"));

        if (monsters.Length > 0)
        {
            foreach (Collider2D monster_collider in monsters)
            {
                if (monster_collider.tag != "Monster")
                {
                    continue;
                }

                // Every monster in range receives the same attackInfo object.
                monster_collider.gameObject.SendMessage("HitMonster", attackInfo);
            }
        }

        // Restarting itself by name queues the next round, so with a continueDamageTime of 0.5 the
        // monsters in range are hit every half second.
        StartCoroutine("ContinueAttackCoroutine");
    }
}
