/*
 * Targeted-attack totem that adds nothing to CTotem: its Awake, Start, Update, DoDestroy and
 * trigger handler only forward to the base.
 */
using UnityEngine;

// ------------------------------------------------
// <summary>
// 토템 타겟 공격 정보
//</summary>
// ------------------------------------------------
public class CTotem_TargetAttack : CTotem
{
    protected override void Awake()
    {
        base.Awake();
    }

    protected override void Start()
    {
        base.Start();
    }

    protected override void Update()
    {
        base.Update();
    }

    public override void DoDestroy()
    {
        base.DoDestroy();
    }

    protected override void OnTriggerEnter2D(Collider2D collider)
    {
        base.OnTriggerEnter2D(collider);
    }
}
