/*
 * Moves the monster only while a jump is in progress. StartAnimation raises isJumpping, Update
 * then follows the path and reorders depth each frame, and EndAnimation clears the flag before the
 * base handling.
 */
using UnityEngine;

public class CMonster_JumpMove : CMonster {
    public bool isJumpping = false;

    protected override void Awake()
    {
        base.Awake();
    }

    // Use this for initialization
    protected override void Start()
    {
        base.Start();
    }

    public override void StartAnimation()
    {
        isJumpping = true;

    }

    public override void EndAnimation()
    {
        isJumpping = false;
        base.EndAnimation();
    }

    protected virtual void Update()
    {
        if (!isJumpping)
            return;

        MovePath();

        OrderZIndex();

        // The flag is re-read because the calls above may clear it, and in that case
        // CheckAnimation is skipped for this frame.
        if (!isJumpping)
            return;

        CheckAnimation();
    }

    public override void HitMonster(CAttackInfo attack_info)
    {
        base.HitMonster(attack_info);
    }
}
