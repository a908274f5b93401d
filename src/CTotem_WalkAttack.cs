/*
 * Walking totem run as a small state machine. In CREATE it waits for the first monster to touch
 * it, remembers that monster, plays Stand, turns off its collider and enters STAND. StandComplate
 * then copies that monster's path and distance, turns the collider back on, enters WALK and starts
 * the lifetime timer. In WALK, Update moves the totem backward along the iTween path, picks the
 * animation and facing from each frame's movement, and hands every monster it touches to the
 * incantation. When the lifetime ends it enters DESTROY.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;

// ------------------------------------------------
// <summary>
// 토템 보행 형 토템
//</summary>
// ------------------------------------------------
public class CTotem_WalkAttack : CTotem
{
    public enum WALK_TOTEM_TYPE
    {
        CREATE = 0,
        STAND,
        WALK,
        DESTROY,
    }

    public enum DIRECTION
    {
        LEFT,
        RIGHT,
        LEFTUP,
        RIGHTUP,
    }

    /// <summary>
    /// This is the last facing chosen by CheckAnimation; the UP values come only from steep upward
    /// moves.
    /// </summary>
    public DIRECTION dir = DIRECTION.RIGHT;
    // 동서남북 왼쪽 오른쪽 왼쪽위 오른쪽위
   

    public float angle = 40;

    public WALK_TOTEM_TYPE totemState;

    public Vector3 previousPos = Vector3.zero;
    public Vector3 normalDirection = Vector3.zero;

    public bool isReverse = false;

    /// <summary>
    /// Distance along the path in world units, copied from the creating monster and lowered each
    /// frame while isReverse is set.
    /// </summary>
    public float distance = 0f;
    protected Vector3[] nodes = null;                                  // 경로 좌표들
    public float pathLength = 0f;                                     // 경로의 전체 길이
    public int pathNum = 0;                                           // 이동할 경로 번호
    protected float moveLength = 0f;
    public float movePercent = 0f;                                    // path 위의 몇 퍼센트 위치에 서 있는가
    protected CMonster createMonster = null;                           // 이 토템을 생성 시킨 몬스터
    public float moveSpeed;

    /// <summary>
    /// Replaces the base setup without calling it: takes the CTotemIncantation on this object,
    /// copies the attack info and uses shotLifeTime as the lifetime for LifeDelayCoroutine.
    /// </summary>
    public override void InitTotemAttackInfo(CAttackInfo attack_info)
    {
        totemIncantation = GetComponent<CTotemIncantation>();
        attackInfo = new CAttackInfo(attack_info);
        lifeTime = attackInfo.shotLifeTime;
    }

    protected override void Awake()
    {
        base.Awake();
    }

    protected override void Start()
    {
        base.Start();

        previousPos = transform.position;
    }

    protected override void Update()
    {
        base.Update();

        // Animation runs before MovePath, so it compares the position set by the last frame's move
        // with the one before it.
        CheckAnimation();
        MovePath();
    }

    protected virtual void MovePath()
    {
        if (totemState != WALK_TOTEM_TYPE.WALK)
        {
            return;
        }

        if (isReverse)
        {
            distance -= moveSpeed * Time.deltaTime;
        }
        else
        {
            distance += moveSpeed * Time.deltaTime;
        }

        // Example: pathLength 10, distance 4, moveSpeed 1 and deltaTime 0.5 in reverse give
        // distance 3.5 and a percent of 0.35; moveLength ends up equal to distance.
        float move_percent = distance / pathLength;                    // 어떤 퍼센트 만큼 이동 했나

        moveLength = move_percent * pathLength;
        movePercent = move_percent;

        // At or past the path start the totem is no longer placed and stays where it was.
        if (movePercent <= 0.0f)
        {
            return;
        }

        iTween.PutOnPath(gameObject, nodes, move_percent);
    }

    public override void DoDestroy()
    {
        base.DoDestroy();
    }

    public override IEnumerator LifeDelayCoroutine()
    {
        yield return new WaitForSeconds(lifeTime);
        totemState = WALK_TOTEM_TYPE.DESTROY;
        animator.SetTrigger("Destroy");
    }

    public void StandComplate()
    {
        // Acts only in STAND, so later calls do nothing. It relies on createMonster, which is set
        // on the first monster contact.
        if (totemState == WALK_TOTEM_TYPE.STAND)
        {
            GetComponent<BoxCollider2D>().enabled = true;
            previousPos = createMonster.transform.position;
            pathNum = createMonster.pathNum;
            string path_name = "path" + pathNum;
            Debug.Log("path name : " + path_name);

            // The path name is "path" plus the monster's path number, for example "path2".
            nodes = iTweenPath.GetPath(path_name);
            pathLength = iTween.PathLength(nodes);

            // Walking starts at the monster's current distance and runs back toward the path
            // start.
            isReverse = true;

            distance = createMonster.distance;
            totemState = WALK_TOTEM_TYPE.WALK;

            StartCoroutine("LifeDelayCoroutine");
        }
    }

    public void CheckAnimation()                //토템의 움직임 체크
    {
        if (totemState != WALK_TOTEM_TYPE.WALK)
        {
            return;
        }

        Vector3 cur_direction = gameObject.transform.position - previousPos;
        normalDirection = cur_direction.normalized;

        AnimatorStateInfo anim_info = animator.GetCurrentAnimatorStateInfo(0);
        // Example with angle 40: a step of (0.1, 0.1) has slope 1 > 0.84 and x ≥ 0, giving BWalk
        // and RIGHTUP. A step of (0.1, 0.05) has slope 0.5 and falls to Walk and RIGHT. A purely
        // vertical step gives an infinite slope and lands in an UP branch. A zero step gives NaN,
        // matches no branch and leaves the animation as it is.
        float moveRate = cur_direction.y / cur_direction.x;  // 움직인 비율
        // The UP branches need the x sign to match, so a steep down-left or down-right move fails
        // both and falls through to the side walks.
        if (moveRate > Mathf.Tan(angle * Mathf.Deg2Rad) && cur_direction.x >= 0)
        {
            if (!anim_info.IsName("BWalk"))
            {
                animator.SetTrigger("BWalk");
            }
            RightFlip();
            dir = DIRECTION.RIGHTUP;
        }

        else if (moveRate < -Mathf.Tan(angle * Mathf.Deg2Rad) && cur_direction.x <= 0)
        {
            if (!anim_info.IsName("BWalk"))
            {
                animator.SetTrigger("BWalk");
            }
            LeftFlip();
            dir = DIRECTION.LEFTUP;
        }

        else if (cur_direction.x > 0)
        {
            if (!anim_info.IsName("Walk"))
            {
                animator.SetTrigger("Walk");
            }
            RightFlip();
            dir = DIRECTION.RIGHT;
        }
        else if (cur_direction.x < 0)
        {
            if (!anim_info.IsName("Walk"))
            {
                animator.SetTrigger("Walk");
            }
            LeftFlip();
            dir = DIRECTION.LEFT;
        }

        previousPos = gameObject.transform.position;
    }

    protected override void OnTriggerEnter2D(Collider2D collider)
    {
        CMonster monster = null;

        if (collider.tag == "Monster")
        {
            monster = collider.GetComponent<CMonster>();

            // The first monster contact in CREATE binds this totem to that monster's path. The
            // collider stays off, so no more contacts arrive until StandComplate.
            if (totemState == WALK_TOTEM_TYPE.CREATE)
            {
                createMonster = monster;
                animator.SetTrigger("Stand");
                GetComponent<BoxCollider2D>().enabled = false;
                totemState = WALK_TOTEM_TYPE.STAND;
            }
            else if (totemState == WALK_TOTEM_TYPE.WALK && totemIncantation != null)
            {
                // 일하는 부분 
                totemIncantation.Incantation(monster);
            }
        }
    }

    public void LeftFlip()
    {
        // LeftFlip sets the Animator child's x scale to 1 and RightFlip sets it to -1, keeping y
        // and z.
        Vector3 scale = transform.FindChild("Animator").transform.localScale;
        scale.x = 1;
        transform.FindChild("Animator").transform.localScale = scale;
    }

    public void RightFlip()
    {
        Vector3 scale = transform.FindChild("Animator").transform.localScale;
        scale.x = -1;
        transform.FindChild("Animator").transform.localScale = scale;
    }

    public override void DestroyShowEffect()
    {
        Instantiate(Resources.Load("Stage/Prefabs/Effect/Hit/BrireVelTrans"), transform.position, Quaternion.identity);

        Debug.Log("Walk Attack Totem Effect!!!");
    }

}
