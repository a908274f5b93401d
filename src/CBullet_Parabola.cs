/*
 * Flies a bullet on an arc to the target position in its attack info and ends it on a timer, not
 * on collision. InitBullet derives flight time, ground velocity and gravity and starts SplashBoom.
 * FixedUpdate moves the bullet only once isShot is set. SplashBoom deals area damage for "Multi"
 * attacks, then destroys the bullet.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic; //Dictionary를 쓰기위한 선언

public class CBullet_Parabola : CBullet
{
    public Vector3 destination;
    
    private Vector3 direction;

    private Vector3 V_y;
    private float Gravity;
    private Vector3 Gravity_V;
    
    public float time;
    public float height;
    
    protected override void Awake()
    {
        base.Awake();
    }
    
    
    protected override void Start()
    {
        base.Start();
    }
    
    
    public override void InitBullet(CAttackInfo attack_info)
    {
        base.InitBullet(attack_info);
        
        height = 18f;
        direction = attackInfo.targetMonsterPos - transform.position;
        // Flight time is distance over shot speed, and dividing by it gives a per-second velocity:
        // 10 units at speed 5 gives time 2 and 5 units per second.
        time = direction.magnitude/attack_info.shotSpeed;
        direction = direction/time;
        V_y = new Vector3(0,height);
        // Gravity cancels the upward speed of height by half the flight time and reverses it by
        // the end, so the net vertical lift is zero: time 2 gives -18.
        Gravity = -V_y.y / (time/2f);
        Gravity_V = Vector3.zero;
        StartCoroutine("SplashBoom");
    }
    
    
    public void MonsterSplashAttack()
    {
        Vector2 splashCenter = new Vector2(attackInfo.targetMonsterPos.x, attackInfo.targetMonsterPos.y);
        Collider2D[] coll = Physics2D.OverlapCircleAll(splashCenter, attackInfo.multiArea, 1 << LayerMask.NameToLayer("Monster"));
        
        foreach(Collider2D col in coll)
        {
            if(col.rigidbody2D != null && col.tag == "Monster") 
            {
                CAttackInfo monsterAttackInfo = new CAttackInfo(attackInfo);
                col.gameObject.SendMessage("HitMonster", monsterAttackInfo);
            }
        }


        if( hitSoundClip != null ) 
        {
            CGameSound.PalyEffectSound(hitSoundClip, transform.position, 1.0f);
        }

        Object effectPrefab = hitEffectRepository.GetMonsterHitEffectPrefab(attackInfo.damageEffectShowType);
        Object.Instantiate(effectPrefab, transform.position, Quaternion.identity);
    }
    

    protected virtual IEnumerator SplashBoom()
    {
        //목표물 근처 도달할 경우 폭발 모션 생성
        yield return new WaitForSeconds(time- .02f);
        
        if(attackInfo.multiType == "Multi")
        {
            MonsterSplashAttack();
        }
    
        DoDestroy();
    }
    
    protected override void FixedUpdate()
    {
        if(!isShot)
        {
            return;
        }
        
        Gravity_V.y += Gravity * Time.deltaTime;
        transform.Translate((V_y + Gravity_V) * Time.deltaTime);
        transform.Translate(direction * Time.deltaTime);
    }
}
