/*
 * Base spell behaviour for a totem. InitTotemAttackInfo stores its own CAttackInfo built from the
 * one passed in. Awake finds the CMonsterHitEffectRepository on the GameModules object, and Start
 * uses it to look up the effect prefab by incantationEffectName. Subclasses override Incantation
 * to act on one monster and Incantations to act on an area.
 */
using System;
using UnityEngine;

public class CTotemIncantation : MonoBehaviour, ITotemIncantation
{
    protected CMonsterHitEffectRepository monsterHitEffectRepository;

    protected UnityEngine.Object incantationEffectPrefab;
    public string incantationEffectName;

    protected CAttackInfo attackInfo;

    public AudioClip totemEffectSound;

    public virtual void InitTotemAttackInfo(CAttackInfo attack_info)
    {
        attackInfo = new CAttackInfo(attack_info);
    }

    private void Awake()
    {
        monsterHitEffectRepository = GameObject.Find("GameModules").GetComponent<CMonsterHitEffectRepository>();
    }

    private void Start()
    {
        incantationEffectPrefab = monsterHitEffectRepository.GetMonsterHitEffectPrefab(incantationEffectName);
    }

    public virtual void Incantation(CMonster monster)
    {
    }

    public virtual void Incantations()
    {
    }
}
