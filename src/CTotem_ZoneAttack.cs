/*
 * Zone totem that casts once, right after the base Start, by calling Incantations on its
 * incantation component. Its trigger handler is empty, so it ignores contacts.
 */
using UnityEngine;

// ------------------------------------------------
// <summary>
// 토템 Zone 공격 토템
//</summary>
// ------------------------------------------------
public class CTotem_ZoneAttack : CTotem
{
    protected override void Awake()
    {
        base.Awake();
    }

    protected override void Start()
    {
        base.Start();
        ZoneAttack();
    }

    public void ZoneAttack()
    {
        // Without an incantation component the zone only logs a message.
        if (totemIncantation == null)
        {
            Debug.Log("totem incantation is null");
            return;
        }

        totemIncantation.Incantations();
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
    }

}
