/*
 * A combat unit that idles until monsters come near its assigned position, then aims at one and
 * fires. Animation events on the child object reach CheckAnimation, ShotDelay and Shot by
 * SendMessage, so each idle or shot cycle ends with a new target search. CheckAnimation writes the
 * aim point and target id into attackInfo and keeps targetMonsterTransform and
 * lastShotDirectionName. ShotDelay returns the unit to idle if that target has turned transparent
 * or died, and Shot spawns a bullet that is handed the same attackInfo. Awake resolves child
 * objects and prefabs, Start finds scene modules, and Update keeps the sprite sorting current.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CAlly : MonoBehaviour,ICancelable
{
    /// <summary>
    /// Awake reads this to build the bullet prefab path, so it must already hold its serialized
    /// value by then.
    /// </summary>
    public string unitName;
    public int level;

    protected GameObject gameModules;
    /// <summary>
    /// CheckAnimation passes this key to CPositionFactory. The position object it returns, not this
    /// unit's own transform, is the centre of the monster search.
    /// </summary>
    public string positionId;//타워가 설치된 위치 아이디(변경되지 않음)

    protected Object attackAreaPrefab;
    /// <summary>
    /// ShowAttackArea creates this range indicator and parents it to this unit's parent, so it is
    /// not destroyed with the unit. OnCancel and DoDestroy remove it explicitly.
    /// </summary>
    protected GameObject attackArea;
    public SpriteRenderer sprite;

    protected Object attackColliderAreaPrefab;
    protected GameObject attackColliderArea;

    protected CMonsterFactory monsterFactory;

    /// <summary>
    /// This must be assigned before CheckAnimation runs. CheckAnimation reads colliderArea and
    /// shotTime here and overwrites the target fields on every target choice.
    /// </summary>
    public CAttackInfo attackInfo;//이 전투원의 속성
    /// <summary>
    /// CheckAnimation sets this and ShotDelay reads it. A destroyed target compares equal to null
    /// under Unity's object equality.
    /// </summary>
    protected Transform targetMonsterTransform;
    protected CAttackInfo defaultAttackInfo;

    public AudioClip fireAudioClip;
    public AudioClip createAudioClip;
    
    //공격할때 사용되는 오브젝트
    public Animator animator;
    protected string shotAngle;
    public Transform shotTransform;

    [HideInInspector]
    protected bool isShot;
    protected Object bulletPrefab;
    protected GameObject gameDatas;

    /// <summary>
    /// When false, CheckAnimation keeps only monsters whose moveType is exactly "Land".
    /// </summary>
    public bool isFlyAttack = false;//따라다니는 몬스터 공격 여부

    //컴포넌트 참조
    protected Transform shotEffect;
    protected SpriteRenderer shotEffectSpriteRenderer;
    /// <summary>
    /// Starts as "Left", so idling before any shot uses the Basic animation facing left.
    /// </summary>
    public string lastShotDirectionName = "Left";


    /// <summary>
    /// AllyAttackPause and AllyAttackResume set and clear this. Only CheckAnimation checks it, so
    /// an animation already playing is not interrupted.
    /// </summary>
    protected bool isAttackPause;//기능 정지를 위한 bool변수

    protected virtual void Awake()
    {
        // This is set before the bullet path is built below, so the bullet loaded here is always
        // the level-1 one.
        level = 1;
        gameModules = GameObject.Find("GameModules");
        // This throws if no child named Animator exists. ShotPos and ShotEffect are looked up
        // under the same child.
        animator = transform.FindChild("Animator").GetComponent<Animator>();

        attackAreaPrefab = Resources.Load(CCommonDefine.ATTACK_AREA_PREFAB_PATH);
        attackColliderAreaPrefab = Resources.Load(CCommonDefine.ATTACK_COLLIDER_AREA_PREFAB_PATH);

        // This is the first SpriteRenderer on this object or its children. OrderZIndex writes its
        // sortingOrder, and ShotAnimation places the shot effect one order above or below it.
        sprite = GetComponentInChildren<SpriteRenderer>();
        shotTransform = transform.FindChild("Animator").FindChild("ShotPos");
        string shotBulletPath = CCommonDefine.GetShotBulletPrefabPath(unitName, level.ToString());
        bulletPrefab = Resources.Load(shotBulletPath); 

        shotEffect = transform.FindChild("Animator").FindChild("ShotEffect");
        shotEffectSpriteRenderer = shotEffect.GetComponent<SpriteRenderer>();
        
    }

    protected virtual void Start()
    {
        monsterFactory = GameObject.Find("GameModules").GetComponent<CMonsterFactory>();
        gameDatas = GameObject.Find("GameDatas");

    }

    protected virtual void Update()
    {
        OrderZIndex();
    }

    //튜토리얼에게 호출될 함수
    public virtual void OnCancel()
    {
        // Only the range indicator is removed; the collider area stays.
        if (attackArea != null)
        {
            Destroy(attackArea);
        }

    }
    
    //분신사라짐을 통해 파괴
    public virtual void DoDestroy()
    {
        Destroy(attackArea);

        // GetComponentsInChildren includes the parent and all its descendants. Every object tagged
        // AttackColliderArea anywhere under the parent is destroyed, not only this unit's, and
        // transform.parent must be non-null.
        Transform[] allTransform = transform.parent.GetComponentsInChildren<Transform>();
        foreach (Transform temp in allTransform)
        {
            if (temp.tag == "AttackColliderArea")
            {
                Destroy(temp.gameObject);
            }
        }

        Destroy(gameObject);

    }

    //전투원의 sorting Layer Z값 조정
    public void OrderZIndex()
    {
        
        // The result is -y*1000 truncated toward zero, so lower units draw over higher ones: y =
        // -1.2 gives 1200 and y = 0.5 gives -500.
        float pos = transform.position.y * 1000;

        if (pos <= 0)
        {
            pos = Mathf.Abs(pos);
        }
        else
        {
            pos = -pos;
        }

        sprite.sortingOrder = (int)pos;

    }
    

    IEnumerator ShowAttackArea(float attack_area_size)
    {
        Vector3 pos = new Vector3(transform.position.x, transform.position.y, transform.position.z + 1);

        attackArea = (GameObject)Instantiate(attackAreaPrefab, pos, Quaternion.identity);
        attackArea.SendMessage("SetAreaSize", attack_area_size);
        attackArea.transform.parent = transform.parent;

        yield return null;
    }

    public virtual void CreateAttackColliderArea()
    {
        if (attackColliderArea != null)
        {
            Destroy(attackColliderArea);
        }

        // The radius is not set here; CAttackColliderArea.SetAttackColliderArea sets it to twice a
        // given size.
        Vector3 pos = new Vector3(transform.position.x, transform.position.y, transform.position.z + 3);
        attackColliderArea = (GameObject)Instantiate(attackColliderAreaPrefab, pos, Quaternion.identity);
        // Unlike the range indicator, this is parented to this unit, so it is destroyed with it.
        attackColliderArea.transform.parent = transform;

    }

    //CTowerMover에서 생성시 호출
    public void SetPositionId(string position_id)
    {
        positionId = position_id;
    }

    public virtual void WaitAnimationPlay(AnimatorStateInfo ani_state_info)
    {

        // Left and LeftDown idle with Basic facing left, and Right and RightDown with Basic facing
        // right. LeftUp idles with BBasic facing left, and any other name, RightUp included, with
        // BBasic facing right. The trigger is set only when not already in that state.
        if ((lastShotDirectionName == "Left") || (lastShotDirectionName == "LeftDown"))
        {
            if (ani_state_info.IsName("Basic") == false)
            {
                animator.SetTrigger("Basic");
            }

            CCommonUtil.LeftFlip(transform);
        }
        else if ((lastShotDirectionName == "Right") || (lastShotDirectionName == "RightDown"))
        {
            if (ani_state_info.IsName("Basic") == false)
            {
                animator.SetTrigger("Basic");
            }

            CCommonUtil.RightFlip(transform);
        }
        else if (lastShotDirectionName == "LeftUp")
        {
            if (ani_state_info.IsName("BBasic") == false)
            {
                animator.SetTrigger("BBasic");
            }
            CCommonUtil.LeftFlip(transform);
        }
        else
        {
            if (ani_state_info.IsName("BBasic") == false)
            {
                animator.SetTrigger("BBasic");
            }

            CCommonUtil.RightFlip(transform);
        }
    }


    //현재 애니메이션 체크
    public virtual void CheckAnimation()
    {
        //현재 대기중인 애니메이션만
        AnimatorStateInfo curAniStateInfo = animator.GetCurrentAnimatorStateInfo(0);

        CPositionFactory positionFactory = gameModules.GetComponent<CPositionFactory>();
        
        GameObject curPosition = null;

        // Hero and Ghost units look up hero positions; every other tag uses tree-people positions.
        if (gameObject.tag == "Hero" || gameObject.tag == "Ghost")
        {
            curPosition = positionFactory.GetHeroPosition(positionId);
        }
        else
        {
            curPosition = positionFactory.GetTreePeoplePosition(positionId);
        }

        //몬스터 수색
        Collider2D[] totalAppearMonster = Physics2D.OverlapCircleAll(curPosition.transform.position, attackInfo.colliderArea * 2, 1 << LayerMask.NameToLayer("Monster"));

        // The search radius is twice attackInfo.colliderArea, so a colliderArea of 1.5 scans a
        // circle of radius 3. Only colliders on the Monster layer are returned.
        if (totalAppearMonster.Length <= 0)
        {
            //몬스터가 존재하지 않으면 대기 상태
            
            WaitAnimationPlay(curAniStateInfo);
            return;
        }

        // The scan runs before the pause check, but a paused unit only idles.
        if (isAttackPause == true)
        {
            //공격 못하는 동안에는 대기하는 상태
            WaitAnimationPlay(curAniStateInfo);
            return;
        }

        if (totalAppearMonster.Length <= 0)
        {
            return;
        }

        //공격 불가능한(날아다니는) 형태 소팅
        if (isFlyAttack == false)
        {
            List<Collider2D> landMonsterList = new List<Collider2D>();

            foreach (Collider2D tempMonster in totalAppearMonster)
            {
                //날아다니는 몬스터 선별
                CMonster curMonster = tempMonster.GetComponent<CMonster>();
                // Every collider found is assumed to carry a CMonster; if GetComponent returns
                // null here, the next access throws.
                if (curMonster.monsterInfo.moveType == "Land")
                {
                    landMonsterList.Add(tempMonster.collider2D);
                }
            }

            if (landMonsterList.Count <= 0)
            {
                WaitAnimationPlay(curAniStateInfo);
                return; 
            }
            else
            {
                totalAppearMonster = landMonsterList.ToArray();
            }
        }

        //투명상태 몬스터 소팅
        List<Collider2D> aliveMonsterList = new List<Collider2D>();

        foreach (Collider2D tempMonster in totalAppearMonster)
        {
            //투명상태 몬스터 선별
            CMonster curMonster = tempMonster.GetComponent<CMonster>();
            if (curMonster.isTransparency == false)
            {
                aliveMonsterList.Add(tempMonster.collider2D);
            }
        }

        //전체 적용
        totalAppearMonster = aliveMonsterList.ToArray();

        //점유율 최고치
        if (totalAppearMonster.Length <= 0)
        {
            WaitAnimationPlay(curAniStateInfo);
            return;
        }

        // This chooses the monster with the highest movePercent. Ties keep the earlier one, so
        // values 0.3, 0.7, 0.7 pick the second.
        CMonster targetMonster = totalAppearMonster[0].GetComponent<CMonster>();
        targetMonsterTransform = targetMonster.gameObject.transform;
        float maxMonsterMovePer = targetMonster.movePercent;

        foreach (Collider2D tempMonster in totalAppearMonster)
        {
            CMonster curMonster = tempMonster.GetComponent<CMonster>();

            if (curMonster.movePercent > maxMonsterMovePer)
            {
                targetMonster = curMonster;
                maxMonsterMovePer = curMonster.movePercent;
                targetMonsterTransform = targetMonster.gameObject.transform;
            }
        }
        //타겟이된 몬스터 앞의 0.2초 뒤 위치 정보를 Shot에 넣어준다
        Vector3 shotTargetPos = targetMonsterTransform.FindChild("TargetPos").transform.position;
        // The shot leads the target by the distance it covers in shotTime. With direction (1,0,0),
        // shotTime 0.2 and speed 5, the aim point moves 1 unit ahead of the TargetPos child, which
        // must exist.
        shotTargetPos += targetMonster.normalDirection * attackInfo.shotTime * targetMonster.monsterInfo.speed;

        attackInfo.targetMonsterPos = new Vector3(shotTargetPos.x, shotTargetPos.y, shotTargetPos.z);
        attackInfo.targetMonsterId = targetMonster.monsterId;

        // The direction name is stored before ShotAnimation, so the next idle faces the same way.
        string shotAniName = CGameAngleUtils.ChooseAnimation6(shotTransform.position, attackInfo.targetMonsterPos);
        lastShotDirectionName = shotAniName;

        ShotAnimation(shotAniName);

    }

    //실제 몬스터의 방향에 따라 달라지는 애니메이션 처리부
    public virtual void ShotAnimation(string direction_name)
    {
        // Upward shots draw the muzzle effect just behind the body, and side or downward shots
        // just in front. Any other name leaves its order unchanged.
        if ((direction_name == "RightUp") || (direction_name == "LeftUp"))
        {
            shotEffectSpriteRenderer.sortingOrder = sprite.sortingOrder - 1;
        }
        else if ((direction_name == "Right") || (direction_name == "Left") || (direction_name == "RightDown") || (direction_name == "LeftDown"))
        {
            shotEffectSpriteRenderer.sortingOrder = sprite.sortingOrder + 1;
        }

        AnimatorStateInfo curAniState = animator.GetCurrentAnimatorStateInfo(0);
        // RightUp and LeftUp use BShot, Right and Left use HShot, and RightDown and LeftDown use
        // Shot, each flipped to its side. An unrecognised name changes neither the animation nor
        // the facing.
        if (direction_name == "RightUp")
        {
            if (curAniState.IsName("BShot") == false)
            {
                animator.SetTrigger("BShot");
            }
            CCommonUtil.RightFlip(transform);
        }
        else if (direction_name == "LeftUp")
        {
            if (curAniState.IsName("BShot") == false)
            {
                animator.SetTrigger("BShot");
            }
            CCommonUtil.LeftFlip(transform);

        }
        else if (direction_name == "Right")
        {
            if (curAniState.IsName("HShot") == false)
            {
                animator.SetTrigger("HShot");
            }
            CCommonUtil.RightFlip(transform);
        }
        else if (direction_name == "Left")
        {
            if (curAniState.IsName("HShot") == false)
            {
                animator.SetTrigger("HShot");
            }
            CCommonUtil.LeftFlip(transform);
        }
        else if (direction_name == "RightDown")
        {
            if (curAniState.IsName("Shot") == false)
            {
                animator.SetTrigger("Shot");
            }
            CCommonUtil.RightFlip(transform);
        }
        else if (direction_name == "LeftDown")
        {
            if (curAniState.IsName("Shot") == false)
            {
                animator.SetTrigger("Shot");
            }
            CCommonUtil.LeftFlip(transform);
        }
        
    }

    public virtual void ShotDelay()
    {
        // There is nothing to check when no target has been chosen or the target has been
        // destroyed.
        if (targetMonsterTransform == null)
        {
            return;
        }
        CMonster shotTarget = targetMonsterTransform.GetComponent<CMonster>();
        AnimatorStateInfo curAniStateInfo = animator.GetCurrentAnimatorStateInfo(0);

        if (shotTarget == null)
        {
            return;
        }

        // A target that turned transparent or died since it was chosen sends the unit back to
        // idle.
        if (shotTarget.isTransparency || shotTarget.isDead)
        {
            WaitAnimationPlay(curAniStateInfo);
        }
    }

    public virtual void Shot()
    {
        if (fireAudioClip != null)
        {
            CGameSound.PalyEffectSound(fireAudioClip, transform.position, 1.0f);
        }
        GameObject curBullet = (GameObject)Instantiate(bulletPrefab, shotTransform.position, Quaternion.identity);
        // Each bullet gets this unit's attackInfo, with the aim point and target id last written
        // by CheckAnimation.
        curBullet.SendMessage("InitBullet", attackInfo);
    }

    public void AllyAttackPause()
    {
        isAttackPause = true;
    }

    public void AllyAttackResume()
    {
        isAttackPause = false;
    }
}
