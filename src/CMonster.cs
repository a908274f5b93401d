/*
 * Moves one monster along a named iTween path and handles what happens to it on the way.
 * InitMonster picks the path, and Start copies the monster's table entry into its own
 * CMonsterInfo. Each Update, unless a buff animation is playing, moves the monster, sets its draw
 * order from its height, and picks a walk animation and facing from how it moved. Timed effects
 * run as coroutines that set flags read by MovePath and HitMonster: slow, haste, reverse, move
 * lock and damage over time. Animation events reach it through SendMessage. DoDestroy ends it: the
 * monster is removed from CMonsterFactory, the stage counts and score are updated unless it
 * reached a fence, and the object is destroyed after its death clip.
 */
using UnityEngine;
using System.Collections;

public class CMonster : MonoBehaviour
{
    /// <summary>
    /// True while a slow from a hit or a slow zone is applied; SlowSetClear and OriginSpeed reset
    /// it, and FastMoveTimer clears it before hasting.
    /// </summary>
    protected bool isSlowMove;
    /// <summary>
    /// Set while ContinueHitDamageHit runs, so only one damage-over-time series runs at a time.
    /// </summary>
    protected bool isContinueDamage = false;
    public bool isTransparency;
    public bool isSpeedResist;
    protected bool isFastMove;
    /// <summary>
    /// isReverse, isMoveLocked and isMovePause each stop or change MovePath; the first two are set
    /// by timed coroutines and make a repeat cast return early while set.
    /// </summary>
    public bool isReverse;
    public bool isMoveLocked;
    protected bool isMovePause;
    /// <summary>
    /// True between BuffStartAnimation and BuffEndAnimation; Update does nothing while it is set.
    /// </summary>
    protected bool isBuff;
    public string monsterId;
    public float hp;
    public string monsterName;
    /// <summary>
    /// World distance travelled along the path: MovePath adds speed per second, MoveThrust
    /// subtracts, and CMonsterFactory can set it so a replacement monster starts mid-path.
    /// </summary>
    public float distance;
    /// <summary>
    /// Path points from iTweenPath, set in InitMonster; pathLength is their total length.
    /// </summary>
    protected Vector3[] nodes;
    public float pathLength;
    public int pathNum = 0;
    protected float moveLength;
    public SpriteRenderer sprite;
    protected CMonsterInfoLoader monsterInfoLoader;

    //추가
    public CMonsterInfo monsterInfo;
    protected CMonsterFactory monsterFactory;
    protected CTreePeopleFactory treePeopleFactory;
    public bool isDead = false;
    public Transform targetPos;
    protected CStageInfo stageInfo;
    public AudioClip dieAudioClip;
    protected Object healMarkPrefab;
    protected GameObject healMark;
    protected GameObject healthBar;
    /// <summary>
    /// Position at the end of the last CheckAnimation; the difference to the current position
    /// decides facing and walk clip.
    /// </summary>
    public Vector3 previousPos;
    public Animator animator;
    /// <summary>
    /// Degrees above horizontal beyond which movement counts as upward and uses BWalk; 40 gives a
    /// slope threshold of tan 40° ≈ 0.84.
    /// </summary>
    public float angle = 40f;
    public enum DIRECTION
    {
        LEFT, RIGHT, LEFTUP, RIGHTUP
    }
    public DIRECTION dir;
    public enum STATE
    {
        NONE, SLOW, STOP, DAMAGE
    }
    protected STATE state;
    /// <summary>
    /// Fraction of the path covered, set by MovePath; zero or negative once a reversed monster
    /// passes the start.
    /// </summary>
    public float movePercent;
    public Vector3 normalDirection; // Vector3 은 x,y,z 값을 값는 Object, new Vector3(1,2,3) 와 같이 가능

    protected CMonsterHitEffectRepository hitEffectRepository;
    protected CMissionInfo missionInfo;

    protected bool isMutation = false;

    public enum MONSTER_ANI_TYPE
    {
        WALK, SKILL, NOT_USED
    }

    public MONSTER_ANI_TYPE monsterAniType;

    protected IMonsterSkill skill1;

    /// <summary>
    /// True while SlowMoveTimer runs, so leaving a slow zone does not cancel a slow that came from
    /// a hit.
    /// </summary>
    protected bool isSlowCoroutine = false;

    public AudioClip skillReadyAudoiClip;
    public AudioClip skillShotAudoiClip;

    public string transformMonsterName;

    protected GameObject buff;

    protected Object reverseDebuffMarkPrefab;
    protected GameObject reverseDebuffMark;

    protected virtual void Awake()
    {
        // Cached in Awake so they exist before Start and before other objects call in; the reverse
        // mark prefab may be null, which ReverseCoroutine checks.
        animator = this.GetComponentInChildren<Animator>();
        sprite = this.GetComponentInChildren<SpriteRenderer>();

        reverseDebuffMarkPrefab = Resources.Load(CCommonDefine.GetDebuffEffectReverseMarkPrefabPath());
    }

    // Use this for initialization
    protected virtual void Start()
    {
        GameObject gameModules = GameObject.Find("GameModules");
        hitEffectRepository = gameModules.GetComponent<CMonsterHitEffectRepository>();

        GameObject gameDatas = GameObject.Find("GameDatas");
        monsterInfoLoader = gameDatas.GetComponent<CMonsterInfoLoader>();
        monsterFactory = gameModules.GetComponent<CMonsterFactory>();
        treePeopleFactory = gameModules.GetComponent<CTreePeopleFactory>();

        // monsterName must be a key in the loader's map; the fields are copied one by one so this
        // instance gets its own hp and speed.
        CMonsterInfo target_monster_info = monsterInfoLoader.monsterInfoMap[monsterName];
        monsterInfo = new CMonsterInfo(target_monster_info.monsterName,
                                        target_monster_info.level,
                                        target_monster_info.hp,
                                        target_monster_info.speed,
                                        target_monster_info.cost,
                                        target_monster_info.lifeValue,
                                        target_monster_info.moveType);

        targetPos = transform.FindChild("TargetPos").transform;
        stageInfo = GameObject.Find("GameStageInfo").GetComponent<CStageInfo>();

        previousPos = transform.position;

        missionInfo = gameDatas.GetComponent<CMissionInfo>();

        healthBar = transform.FindChild("HealthBar").gameObject;
        // The bar starts at full hp and hidden; HitMonster shows it on the first hit.
        healthBar.SendMessage("InitHealthBar", monsterInfo.hp);
        healthBar.SendMessage("HealthBarSetEnable", false);

        string monster_heal_mark_prefab_path = CCommonDefine.GetMonsterHealMarkPrefabPath();
        healMarkPrefab = Resources.Load(monster_heal_mark_prefab_path);

        sprite.sortingLayerName = "Character";
    }

    public virtual void CheckAnimation()
    {
        // While a skill clip plays, movement must not replace it; SkillEndAnimation sets WALK
        // again.
        if (monsterAniType.Equals(MONSTER_ANI_TYPE.SKILL)) {
            return;
        }

        if (isDead) {
            return;
        }

		Vector3 distance = this.gameObject.transform.position - previousPos;
		normalDirection = distance.normalized;

        // transition 여러개 있을 때 사용
        AnimatorStateInfo stateInfo = animator.GetCurrentAnimatorStateInfo(0);

        // distance.y/distance.x == tan 값
        float tanValue = distance.y/distance.x;

        // tan 값이 angle 보다 커지면
        if( tanValue > Mathf.Tan(angle*Mathf.Deg2Rad) &&
            distance.x >= 0f ) {
            // The trigger fires only when that clip isn't already playing, so it isn't queued
            // again every frame.
            if (!stateInfo.IsName("BWalk")) {
                animator.SetTrigger("BWalk");
            }
            RightFlip();
            dir = DIRECTION.RIGHTUP;
        // tan 값이 angle 보다 작아지면
        } else if(  tanValue < -Mathf.Tan(angle*Mathf.Deg2Rad) &&
            distance.x <= 0f ) {
            if (!stateInfo.IsName("BWalk")) {
                animator.SetTrigger("BWalk");
            }
            LeftFlip();
            dir = DIRECTION.LEFTUP;
        } else if( distance.x > 0f ) {
            if (!stateInfo.IsName("Walk")) {
                animator.SetTrigger("Walk");
            }
            RightFlip();
            dir = DIRECTION.RIGHT;
        } else if( distance.x < 0f ) {
            if (!stateInfo.IsName("Walk")) {
                animator.SetTrigger("Walk");
            }
            LeftFlip();
            dir = DIRECTION.LEFT;
        }

        // Skill and death return early above, so after a skill the next delta spans all movement
        // made during it.
        previousPos = this.gameObject.transform.position;
    }
    
    // animation 어디인지 알 수 없을 때
    public virtual void SkillStartAnimation()
    { }
    
    // animation 어디인지 알 수 없을 때
    public virtual void SkillEndAnimation()
    {
        // Returns to walking and replays the walk clip for the last facing, since CheckAnimation
        // was skipped during the skill.
        monsterAniType = MONSTER_ANI_TYPE.WALK;
        
        AnimatorStateInfo stateInfo = animator.GetCurrentAnimatorStateInfo(0);
        
        if( dir == DIRECTION.LEFT ) {
            if (!stateInfo.IsName("Walk")) {
                animator.SetTrigger("Walk");
            }
            LeftFlip();
        } else if( dir == DIRECTION.LEFTUP ) {
            if (!stateInfo.IsName("BWalk")) {
                animator.SetTrigger("BWalk");
            }
            LeftFlip();
        } else if( dir == DIRECTION.RIGHT ) {
            if (!stateInfo.IsName("Walk")) {
                animator.SetTrigger("Walk");
            }
            RightFlip();
        } else if( dir == DIRECTION.RIGHTUP ) {
            if (!stateInfo.IsName("BWalk")) {
                animator.SetTrigger("BWalk");
            }
            RightFlip();
        }
    }

    // Update is called once per frame
    protected virtual void Update()
    {
        if( isBuff ) {
            return;
        }

        // MovePath must run before CheckAnimation, which compares this frame's new position with
        // previousPos.
        MovePath();

        OrderZIndex();
        
        CheckAnimation();
    }

    protected virtual void OnTriggerEnter2D(Collider2D collider)
    {
        if( isDead ) {
            return;
        }

        if (collider.tag == "Fence")
        {
            // Set first so later contacts and hits return early.
            isDead = true;

            // 1. Fence 에 몬스터 attack 능력치 보내서 Hp 데미지 처리
            Object hit_effect_prefab = hitEffectRepository.GetMonsterHitEffectPrefab( "FenceHit" );
            Object.Instantiate( hit_effect_prefab
                                , targetPos.transform.position
                                , Quaternion.identity
            );

            // The fence receives the monster's lifeValue; the fence death type destroys the object
            // at once with no score.
            collider.SendMessage("FenceHit", monsterInfo.lifeValue);
            // 2. 몬스터 소멸. stageInfo Monster 가변수로 몬스터의 숫자가 없어짐.
            DoDestroy(CCommonDefine.TARGET_TYPE_FENCE);
        }
        else if (collider.tag == "InfinityFence")
        {
            // Same as Fence but without a hit effect.
            isDead = true;

            collider.SendMessage("FenceHit", this.monsterInfo.lifeValue);

            DoDestroy(CCommonDefine.TARGET_TYPE_FENCE);
        }
        else if (collider.tag == "SkillAttackZone")
        {
            // Registers with the skill zone; OnTriggerExit2D removes it again.
            collider.SendMessage("AddSkillAttackZoneMonster", this);
        }
    }

    public void ReveseIncantation(float reverse_time)
    {
        // A cast while already reversed is ignored, so the running duration isn't extended.
        if( isReverse ) {
            return;
        }

        StartCoroutine( "ReverseCoroutine", reverse_time );
    }

    private IEnumerator ReverseCoroutine(float reverse_time)
    {
        isReverse = true;

        if( reverseDebuffMarkPrefab != null ) {
            reverseDebuffMark = (GameObject)Instantiate( reverseDebuffMarkPrefab
                                                , healthBar.transform.position
                                                , Quaternion.identity
            );

            // Parented to the health bar so the mark follows the monster.
            reverseDebuffMark.transform.parent = healthBar.transform;
        }

        // Resetting previousPos makes the next direction check measure only movement made after
        // the reversal starts.
        previousPos = this.gameObject.transform.position;

        CheckAnimation();

        yield return new WaitForSeconds( reverse_time );

        if( reverseDebuffMark != null ) {
            GameObject.Destroy( reverseDebuffMark.gameObject );
        }

        isReverse = false;

        CheckAnimation();
    }

    public void MoveLockIncantation(CLockInfo lock_info)
    {
        // A second lock while one is active is ignored.
        if( isMoveLocked ) {
            return;
        }

        StartCoroutine( "MoveLockCoroutine", lock_info );
    }

    private IEnumerator MoveLockCoroutine(CLockInfo lock_info)
    {
        isMoveLocked = true;

        Object hit_effect_prefab = hitEffectRepository.GetMonsterHitEffectPrefab( "LemonSoliderCreate" );
        Vector3 effect_pos = new Vector3( targetPos.position.x
                                          , targetPos.position.y + 0.1f
                                          , targetPos.position.z
        );

        GameObject.Instantiate( hit_effect_prefab
                                , effect_pos
                                , Quaternion.identity
        );

        Object lock_effect_prefab = Resources.Load( CCommonDefine.GetShotHitEffectPrefab( lock_info.lockEffectPrefabName ) );
        GameObject lock_object = (GameObject)GameObject.Instantiate( lock_effect_prefab
                                                                     , transform.position
                                                                     , Quaternion.identity
        );
        // Parented to the monster and given its current sorting order so it draws together with
        // it.
        lock_object.transform.parent = transform;

        lock_object.SendMessage( "SetParentOrder", sprite.sortingOrder );

        yield return new WaitForSeconds( lock_info.lockTime );

        lock_object.GetComponentInChildren<Animator>().SetTrigger( "Destroy" );
        // The lock flag clears right away, while the lock object plays its Destroy clip and is
        // removed 0.5 s later.
        GameObject.Destroy( lock_object, 0.5f );

        isMoveLocked = false;
    }

    private void OnTriggerExit2D(Collider2D collider)
    {
        if( isDead ) {
            return;
        }

        if (collider.tag == "SkillAttackZone")
        {
            collider.SendMessage("RemoveSkillAttackZoneMonster", this);
        }
    }

    //** 몬스터에게 데미지 주기, 공격받기 
    public virtual void HitMonster(CAttackInfo attack_info)
    {
        if( attack_info == null ) {
            return;
        }

        // Works on a copy so the critical multiplier below never changes the caller's object;
        // ContinueHitDamageHit passes the same CAttackInfo on every tick.
        CAttackInfo clone_attack_info = new CAttackInfo( attack_info );

        if( isDead ) {
            return;
        }

		healthBar.SendMessage("HealthBarSetEnable", true);

        if( clone_attack_info == null ) {
            Debug.Log( ">>>> hit attack info is null ****************************************" );
            return;
        }

        if( monsterInfo == null ) {
            Debug.Log( ">>>> monster info is null ****************************************" );
            return;
        }

        bool show_critical = false;

        if( clone_attack_info.criticalRandom != 0 ) {
            // Random.Range with ints excludes the maximum: criticalRandom 4 draws 1 to 3, a 1-in-3
            // chance, and 0 turns criticals off. Example: damage 10 with criticalDamage 1.5
            // becomes 15.
            int random_value = Random.Range( 1, clone_attack_info.criticalRandom );

            if( random_value == 1 ) {
                float crital_damage_value = clone_attack_info.damageValue * clone_attack_info.criticalDamage;
                clone_attack_info.damageValue = crital_damage_value;
                show_critical = true;
             }
        }

        // Continue shots subtract continueDamageValue, which the critical multiplier doesn't
        // touch.
        if( clone_attack_info.shotType == "Continue" ) {
            monsterInfo.hp -= clone_attack_info.continueDamageValue;
            healthBar.SendMessage("MinusHealthBar", clone_attack_info.continueDamageValue);
        } else {
            monsterInfo.hp -= clone_attack_info.damageValue;
            healthBar.SendMessage("MinusHealthBar", clone_attack_info.damageValue);
        }

        // Resisting or hasted monsters aren't slowed; an existing slow is cleared first so the new
        // one restarts its timer from base speed instead of stacking.
        if ((attack_info.damageEffectType == "Slow") &&
            (!isSpeedResist) &&
            (!isFastMove)) {
            if( isSlowMove ) {
                SlowSetClear();
            }

            StartCoroutine("SlowMoveTimer", clone_attack_info);
        }

        // A critical shows only the critical effect; otherwise only Single shots show a hit
        // effect, chosen by damageEffectShowType.
        if( show_critical ) {
            Object hit_effect_prefab = hitEffectRepository.GetMonsterHitEffectPrefab( "CriticalHit" );
            GameObject hitEffectCritical = (GameObject)Instantiate( hit_effect_prefab
                                                , targetPos.transform.position
                                                , Quaternion.identity
            );

            Destroy( hitEffectCritical, 1f );
        } else {
            if (clone_attack_info.multiType == "Single") {

                Object hit_effect_prefab = hitEffectRepository.GetMonsterHitEffectPrefab( clone_attack_info.damageEffectShowType );
                Object.Instantiate( hit_effect_prefab
                                    , targetPos.transform.position
                                    , Quaternion.identity
                );
            }
        }

        //** 죽는 효과
        if (monsterInfo.hp <= 0f)
        {
            // Speed is zeroed on every lethal hit; the isDead check then keeps DoDestroy to a
            // single call.
            monsterInfo.speed = 0f;

            if( isDead ) {
                return;
            }
            isDead = true;

            DoDestroy(clone_attack_info.targetType);
        }
    }

    /// <summary>
    /// Applies a timed slow: moveDelaySpeed is the fraction of speed removed, and after
    /// moveDelayTime the table speed returns. SlowSetClear can stop it by name because it is
    /// started with a string.
    /// </summary>
    private IEnumerator SlowMoveTimer(CAttackInfo attack_info)
    {
        isSlowCoroutine = true;
        SlowSpeedMove(attack_info.moveDelaySpeed);

        yield return new WaitForSeconds(attack_info.moveDelayTime);

        ReOriginalSpeed();
        isSlowCoroutine = false;
    }

    public void FastMove(float fast_time)
    {
        // Ignored while already hasted, so the duration isn't extended.
        if(isFastMove) {
            return;
        }

        StartCoroutine("FastMoveTimer", fast_time);
    }

    private IEnumerator FastMoveTimer(float fast_time)
    {
        if( isSlowMove ) {
            SlowSetClear();
        }
        isSlowMove = false;

        isFastMove = true;

        // Captured after any slow is cleared, so the unslowed speed comes back. Example: speed 1.5
        // becomes 4.5 for fast_time seconds, then 1.5 again; the red tint keeps the sprite's
        // alpha.
        float old_speed = monsterInfo.speed;
        monsterInfo.speed = monsterInfo.speed * 3f;
        sprite.renderer.material.color = new Color( 1f, 0.4f, 0.4f, sprite.renderer.material.color.a );

        animator.speed = 3f;

        yield return new WaitForSeconds( fast_time );

        isFastMove = false;
        sprite.renderer.material.color = new Color( 1f, 1f, 1f, sprite.renderer.material.color.a );

        animator.speed = 1f;
        monsterInfo.speed = old_speed;
    }

    public void FastCrazyMove(float fast_time)
    {
        FastMove( fast_time );
    }

    public void OrderZIndex()
    {
        // Sorting order is the negated height times 1000, truncated: y = -2.5 gives 2500 and y =
        // 1.2 gives -1200, so monsters lower on screen draw in front.
        float order_z = transform.position.y * 1000;
        if (order_z <= 0f)
            order_z = Mathf.Abs(order_z);
        else
            order_z = -order_z;
            
        sprite.sortingOrder = (int)order_z;
    }

    //*** 이동 관련
    public void InitMonster(string monster_id, string path_num, bool is_mutation)
    {
        monsterId = monster_id;

        // An unparsable path_num sets pathNum to 1, but the path name below still uses the raw
        // string; "3" gives pathNum 3 and path name path3.
        bool is_parse = int.TryParse( path_num, out pathNum );
        pathNum = is_parse ? pathNum : 1;

        string path_name = "path" + path_num.ToString();
        nodes = iTweenPath.GetPath(path_name);

        // Measured once here; MovePath divides distance by it every frame.
        pathLength = iTween.PathLength(nodes);

        isMutation = is_mutation;
    }

    protected virtual void MovePath()
    {
        if( isDead ) {
            return;
        }

        if( isMovePause ) {
            return;
        }

        if( isMoveLocked ) {
            return;
        }

        // Reversal walks backwards along the same path at the same speed.
        if( isReverse ) {
            float reverse_speed = -monsterInfo.speed;
            distance += reverse_speed * Time.deltaTime;
        } else {
            distance += monsterInfo.speed * Time.deltaTime; // 속도
        }

        // Example: pathLength 20 and distance 5 give 0.25 of the path; at speed 2 and 0.5 s per
        // frame distance grows by 1 each frame.
        float pathPercentage = distance / pathLength;
        moveLength = pathPercentage * pathLength;

        movePercent = pathPercentage;
        // At or before the start the position isn't updated, so a reversed monster stays at the
        // path start while distance keeps falling.
        if( movePercent <= 0f ) {
            return;
        }

        iTween.PutOnPath(gameObject, nodes, pathPercentage); // 실수로 값을 줄 수 있음
    }

    public void MoveThrust(float value)
    {
        if( isDead ) {
            return;
        }

        if( isMovePause ) {
            return;
        }

        if( isMoveLocked ) {
            return;
        }

        // Pushes the monster back along its path; distance 10 and value 2 give 8, applied when
        // MovePath next runs. Reversal doesn't block it.
        distance -= value;
    }

    //*** 데미지 주는 부분
    public virtual void DoDestroy(string dead_type)
    {
        // Disabling the collider stops further trigger events while the death clip plays.
        gameObject.collider2D.enabled = false;

        // Drops any haste or slow rate so the death clip plays at normal speed.
        animator.speed = 1f;
        CGameSound.PalyEffectSound(dieAudioClip, this.transform.position, 1f);

        GameObject ghost_object = GameObject.FindGameObjectWithTag("Ghost");

        // Removal from the factory also runs its wave check unless the death type is a
        // transformation.
        monsterFactory.RemoveMonster(monsterId, dead_type);

        CMonsterInfo origin_monster_info = monsterInfoLoader.monsterInfoMap[monsterName];
        // Score is 40% of the table hp, truncated: hp 250 gives 100, hp 12 gives 4.
        int score_take_value = (int)(origin_monster_info.hp * 0.4f);

        // A monster reaching a fence gives no score, no leave count and no death clip, and isn't
        // counted as a mutation death.
        if( dead_type == CCommonDefine.TARGET_TYPE_FENCE ) {
			Destroy(this.gameObject);
			
            return;
        // 나무 사람한테 죽었을 경우는
        // 완전 점수를 주지 않는다.
        } else if( dead_type == CCommonDefine.TARGET_TYPE_HERO ) {
            // Hero kills also add to the hero last-hit count; the stage counts match other kills.
            missionInfo.IncrementHeroLastHitCount();

            stageInfo.incrementLeaveCount(monsterInfo.cost);
            stageInfo.incrementScoreCount(score_take_value);
        } else {
            //남은 몬스터 숫자 -1
            stageInfo.incrementLeaveCount(monsterInfo.cost);
            stageInfo.incrementScoreCount(score_take_value);
        }
        
        if( isMutation ) {
            missionInfo.IncrementMutationMonsterDie();
        }
           

        AnimatorStateInfo stateInfo = animator.GetCurrentAnimatorStateInfo(0);

        // Side-facing monsters play Die and upward-facing ones BDie.
        if( dir == DIRECTION.LEFT ) {
            if (!stateInfo.IsName("Die")) {
                animator.SetTrigger("Die");
            }
        } else if( dir == DIRECTION.RIGHT ) {
            if (!stateInfo.IsName("Die")) {
                animator.SetTrigger("Die");
            }
        } else if( dir == DIRECTION.RIGHTUP ) {
            if (!stateInfo.IsName("BDie")) {
                animator.SetTrigger("BDie");
            }
        } else if( dir == DIRECTION.LEFTUP ) {
            if (!stateInfo.IsName("BDie")) {
                animator.SetTrigger("BDie");
            }
        }

        // 상황에 따라 다르게
        // 화살 타워에서 Die 에 hit collider 여러개 있을 때 Die 애니메이션 다해도 스킵되는 현상을 위해
        // 이런 방식으로 딜레이 처리
        // 보스의 경우 Die 애니메이션 시간이 몇 초 뒤에 끝나므로 레벨이 5보다 클 때 2.2초의 딜레이 처리
        if(monsterInfo.level > 5) {
            Destroy(this.gameObject, 2.2f);
        } else {
            Destroy(this.gameObject, 0.7f);
        }
    }

    public void DieAnimation()
    {
        // Runs from the death clip's event through CMonsterAnimation and removes the health bar;
        // the null check covers a bar that is already gone.
        Transform health_bar = transform.FindChild( "HealthBar" );   
        if( health_bar != null ) {
            Destroy( health_bar.gameObject );
        }    
    }

    public void SlowSetClear()
    {
        // OriginSpeed then restores table speed, normal animator rate and white tint, but only if
        // a slow was active.
        StopCoroutine("SlowMoveTimer");
        isSlowCoroutine = false;

        ReOriginalSpeed();
        isSlowMove = false;
    }

    public void SlowSpeedMove(float slow_speed) {

        if (isSlowMove)
            SlowSetClear();

        isSlowMove = true;

        // slow_speed is the fraction removed: 0.3 gives rate 0.7, so speed 2 becomes 1.4 and the
        // animator runs at 0.7. Clearing a previous slow first keeps two slows from multiplying to
        // 0.49, and also stops a running SlowMoveTimer.
        float slow_speed_rate = (1f - slow_speed);

        monsterInfo.speed = monsterInfo.speed * slow_speed_rate;
        animator.speed = animator.speed * slow_speed_rate;
        sprite.renderer.material.color = new Color( 0.5f, 1f, 0.5f, sprite.renderer.material.color.a );
    }

    public void OriginSpeed() {
        // Restores speed from the table entry rather than a saved value, so any other change to
        // monsterInfo.speed is dropped too.
        CMonsterInfo monster_info = monsterInfoLoader.monsterInfoMap[this.monsterName];
        monsterInfo.speed = monster_info.speed;
        isSlowMove = false;

        animator.speed = 1f;
        sprite.renderer.material.color = new Color( 1f, 1f, 1f, sprite.renderer.material.color.a );
    }
    
    public void ReOriginalSpeed() {
        if(isSlowMove == false) {
            return;
        }

        OriginSpeed();
    }

    public void MoveInSlowZone(float slow_speed) {

        if(isSpeedResist) {
            return;
        }

        if( isFastMove ) {
            return;
        }

        SlowSpeedMove(slow_speed);
    }

    public void MoveOutSlowZone() {
        // A slow from a hit outlives leaving the zone, and a hasted monster keeps its boosted
        // speed.
        if( isSlowCoroutine ) {
            return;
        }

        if( isFastMove ) {
            return;
        }
        
        OriginSpeed();
        isSlowMove = false;
    }

    public void ContinueDamageZone(CAttackInfo damage_info) {
        // Only one damage series runs at a time; contacts during it are ignored.
        if( isContinueDamage ) {
            return;
        }
        isContinueDamage = true;

        StartCoroutine("ContinueHitDamageHit", damage_info);
    }

    private IEnumerator ContinueHitDamageHit(CAttackInfo damage_info) {

        // Each tick waits first: count 3 and time 0.5 hit at 0.5, 1.0 and 1.5 s. Hits after death
        // return early in HitMonster.
        for( int i = 0; i < damage_info.continueDamageCount; ++i ) {
            yield return new WaitForSeconds( damage_info.continueDamageTime );

            this.HitMonster(damage_info);
        }

        isContinueDamage = false;
    }

    //*** 방향 관련
    public void LeftFlip()
    {
        // Facing is the sign of the child Animator object's x scale: 1 here, -1 in RightFlip.
        Vector3 scale = this.transform.FindChild("Animator").transform.localScale;
        scale.x = 1f;
        this.transform.FindChild("Animator").transform.localScale = scale;
    }

    public void RightFlip()
    {
        Vector3 scale = this.transform.FindChild("Animator").transform.localScale;
        scale.x = -1f;
        this.transform.FindChild("Animator").transform.localScale = scale;
    }

    public virtual void Skill1Cast() {
        if( isDead ) {
            Debug.Log("몬스터가 이미 사망한 상태라 스킬 시전을 할 수 없습니다.");
            return;
        }

        // SKILL makes CheckAnimation leave the clip alone until SkillEndAnimation sets WALK.
        monsterAniType = MONSTER_ANI_TYPE.SKILL;
    }

    public virtual void Skill1Complate() { }

    public void PauseMoveMonster()
    {
        // Blocks MovePath and MoveThrust; BuffStartAnimation and BuffEndAnimation also set and
        // clear it.
        isMovePause = true;
    }

    public void ResumeMoveMonster()
    {
        isMovePause = false;
    }

    public virtual void StartAnimation()
    {}

    public virtual void BuffStartAnimation(GameObject callback)
    {
        if( isDead ) {
            return;
        }

        if( isBuff ) {
            return;
        }

        // callback is the buff item that BuffEndAnimation reports back to; Update returns early
        // while buffed, so position and draw order stay frozen.
        isBuff = true;

        buff = callback;
        isMovePause = true;

        AnimatorStateInfo stateInfo = animator.GetCurrentAnimatorStateInfo(0);

        if( dir == DIRECTION.LEFT ) {
            if (!stateInfo.IsName("Buff")) {
                animator.SetTrigger("Buff");
            }
        } else if( dir == DIRECTION.RIGHT ) {
            if (!stateInfo.IsName("Buff")) {
                animator.SetTrigger("Buff");
            }
        } else if( dir == DIRECTION.RIGHTUP ) {
            if (!stateInfo.IsName("BBuff")) {
                animator.SetTrigger("BBuff");
            }
        } else if( dir == DIRECTION.LEFTUP ) {
            if (!stateInfo.IsName("BBuff")) {
                animator.SetTrigger("BBuff");
            }
        }
    }

    public virtual void BuffEndAnimation()
    {
        // Runs from the buff clip's event through CMonsterAnimation; the buff item receives
        // BuffComplate with this monster.
        if( buff != null ) {
            buff.SendMessage( "BuffComplate", this );
        }
        isBuff = false;
        isMovePause = false;
    }

    public virtual void EndAnimation()
    {}

    public void HpUp(float percent)
    {
        // The heal mark follows the monster and is removed after 0.7 s.
        healMark = (GameObject)GameObject.Instantiate( healMarkPrefab, targetPos.transform.position, Quaternion.identity );
        healMark.transform.parent = this.transform;

        Destroy( healMark, 0.7f );

        // origin_monster_info is the table entry (full hp); this.monsterInfo is the instance.
        // A max of 200 with percent 25 heals 50, capped at 200.
        CMonsterInfo origin_monster_info = monsterInfoLoader.monsterInfoMap[monsterName];
        float health_point = origin_monster_info.hp;

        float heal_value = (health_point * percent)/100f;

        this.monsterInfo.hp += heal_value;
        
        // 최대 체력 넘어가지 않게 조정
        if( this.monsterInfo.hp >= health_point ) 
            this.monsterInfo.hp = health_point;
        
        healthBar.SendMessage( "PlusHealthBar", heal_value );
    }
}
