/*
 * Spell that makes a monster below level 6 reverse for incantationTime, which is taken from
 * attackInfo.moveDelayTime when the attack info is set.
 */
using UnityEngine;

public class CTotemIncantation_Reverse : CTotemIncantation
{
    protected float incantationTime;

    public override void InitTotemAttackInfo(CAttackInfo attack_info)
    {
        base.InitTotemAttackInfo(attack_info);
        incantationTime = attackInfo.moveDelayTime;
    }

    public override void Incantation(CMonster monster)
    {
        // Monsters of level 6 and up are skipped with no sound, effect or reverse.
        if (monster.monsterInfo.level >= 6)
        {
            return;
        }

        CGameSound.PalyEffectSound(totemEffectSound, transform.position, 1.0f);

        Vector3 effect_position = new Vector3(transform.position.x, transform.position.y - 0.1f, transform.position.z);
        Instantiate(incantationEffectPrefab, effect_position, Quaternion.identity);
        monster.ReveseIncantation(incantationTime);
    }

    public virtual void Incantations()
    {
    }
}
