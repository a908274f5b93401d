/*
 * Trap that, on any trigger contact, plays its sound, spawns trapZonePrefab at its own position
 * and destroys itself. The stored attack info is not used here.
 */
using System;
using UnityEngine;

// ------------------------------------------------
// <summary>
// Zone을 만드는 오브젝트
//</summary>
// ------------------------------------------------

public class CTrap_ZoneArea : CTrap
{
    public UnityEngine.Object trapZonePrefab;
    
    public override void InitTrap(CAttackInfo attack_info)
    {
        base.InitTrap(attack_info);
       
    }

    public override void Boom()
    {

        CGameSound.PalyEffectSound(trapAudioClip, transform.position, 1.0f);

        Instantiate(trapZonePrefab, transform.position, Quaternion.identity);

        // 파괴 하자
        DoDestory();
    }
}
