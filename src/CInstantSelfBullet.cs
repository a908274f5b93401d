/*
 * Bullet that explodes where it is created: InitBullet runs the base setup and then Boom at once,
 * and the empty FixedUpdate keeps it from moving or colliding on its own. Boom hits every
 * Monster-tagged collider on the Monster layer within multiArea.
 */
using System;
using UnityEngine;

public class CInstantSelfBullet : CBullet
{
	public AudioClip boomAudioClip;
	
	protected override void Awake()
	{
		base.Awake();
	}
	
	// Use this for initialization
	protected override void Start()
	{
		base.Start();
	}
	
    public override void InitBullet(CAttackInfo attack_info)
    {
    	base.InitBullet(attack_info);
    	Boom(attack_info);
	}
    
    // 부딛혔을 때
    protected override void FixedUpdate()
    {
    }
    
    // 범위 폭발
    public void Boom(CAttackInfo attack_info)
    {
        Collider2D[] monsters = Physics2D.OverlapCircleAll(transform.position, attack_info.multiArea, 1 << LayerMask.NameToLayer("Monster"));
        
        // With no monster in range the bullet plays no sound, shows no effect and is not destroyed
        // here.
        if(monsters.Length <= 0)
        {			
			return;
		}
		
		CGameSound.PalyEffectSound(boomAudioClip, transform.position, 1.0f);

        UnityEngine.Object boomCircle = Resources.Load(CCommonDefine.GetShotHitEffectPrefab(attack_info.damageEffectShowType));
        GameObject hitBoomCircle = (GameObject)GameObject.Instantiate(boomCircle, transform.position, Quaternion.identity);
        Destroy(hitBoomCircle, 0.5f);

        foreach(Collider2D monster_collider in monsters)
        {
        	if(monster_collider.tag != "Monster") continue;
        	
        	// Each monster receives a separate CAttackInfo built from the original.
        	CAttackInfo copy_attack_info = new CAttackInfo(attack_info);
        	monster_collider.gameObject.SendMessage("HitMonster", copy_attack_info);
        }
        
        DoDestroy();
	}
}
