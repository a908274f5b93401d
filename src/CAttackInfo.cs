using UnityEngine;

//공격되기 직전의 타입 선정을 위한 데이터 클래스
public class CAttackInfo
{
    public float colliderArea;                          //공격 범위
    public float damageValue;                           //데미지양
    public string multiType;                            //단일타입인지 멀티타입인지 결정해주기 위한 타입
    public float multiArea;                             //멀티공격 범위
    public string shotType;                             //총알타입(Gun, Radial, Normal)
    public float shotSpeed;                             //총알 속도
    public float shotTime;                              //미리 총알을 쏘는 시간
    public float shotLifeTime;                          //쏘여진 총알의 생존시간
    public string damageEffectType;                     //데미지를 완화시켜줄 타입(None, Damper, Decrease, Wine, Snow)
    public string damageEffectShowType;                 //데미지 이펙트의 사용유무
    public string damageEffectPos;                      //데미지이펙트를 발동시키기 위한 위치선정
    public float moveDelaySpeed;                        //움직임 딜레이 속도
    public float moveDelayTime;                         //움직임 딜레이 시간(조절가능, 총알소멸시 까지만)
    public float continueDamageTime;                    //지속데미지가 들어갈 시간
    public float continueDamageCount;                   //지속 데미지 간격 횟수 (초별 들어갈 횟수)
    public float continueDamageValue;                   //지속 데미지 값 
    public float addDamageTime;                         //추가 데미지가 들어갈 시간 
    public float addDamageValue;                        //추가 데미지 값
    public int criticalRandom;                          //크리티컬 데미지가 들어갈 난수 값
    public float criticalDamage;                        //크리티컬 데미지의 양
    public Vector3 targetMonsterPos;                    //타겟으로 정해진 몬스터의 좌표
    public string targetMonsterId;                      //타겟으로 정해진 몬스터의 아이디
    public string targetType;                           //타겟을 주로 공격하기 직전에 찾아줄 타입(Long, Normal, Short,)

    /// <summary>
    /// Leaves numbers at zero and strings null.
    /// </summary>
    public CAttackInfo()
    {
    }

    //사본 생성자
    public CAttackInfo(CAttackInfo src)
    {
        // Gives each holder its own values, so retargeting the copy leaves src untouched.
        this.colliderArea = src.colliderArea;
        this.damageValue = src.damageValue;
        this.multiType = src.multiType;
        this.multiArea = src.multiArea;
        this.shotType = src.shotType;
        this.shotSpeed = src.shotSpeed;
        this.shotTime = src.shotTime;
        this.shotLifeTime = src.shotLifeTime;
        this.damageEffectType = src.damageEffectType;
        this.damageEffectShowType = src.damageEffectShowType ;
        this.damageEffectPos = src.damageEffectPos;
        this.moveDelaySpeed = src.moveDelaySpeed;
        this.moveDelayTime = src.moveDelayTime;
        this.continueDamageTime = src.continueDamageTime;
        this.continueDamageCount = src.continueDamageCount;
        this.continueDamageValue = src.continueDamageValue;
        this.addDamageTime = src.addDamageTime;
        this.addDamageValue = src.addDamageValue;
        this.criticalRandom = src.criticalRandom;
        this.criticalDamage = src.criticalDamage;

        // Vector3 is a struct, so this is a value copy.
        this.targetMonsterPos = new Vector3(src.targetMonsterPos.x, src.targetMonsterPos.y, src.targetMonsterPos.z);

        if (src.targetMonsterId != null)
        {
            this.targetMonsterId = src.targetMonsterId;
        }

        this.targetType = src.targetType;

    }

    
    /// <summary>
    /// Arguments must follow this order. targetMonsterPos stays zero and targetMonsterId stays null
    /// until CheckAnimation fills them.
    /// </summary>
    public CAttackInfo(float collider_area, float damage_value, string multi_type, float multi_area, string shot_type, float shot_speed, float shot_time,
        float shot_life_time, string damage_effect_type, string damage_effect_show_type, string damage_effect_pos, float move_delay_speed, 
        float move_delay_time, float continue_damage_time, float continue_damage_count, float continue_damage_value, float add_damage_time, 
        float add_damage_value, int critical_random, float critical_damage, string target_type)
    {
        this.colliderArea = collider_area;
        this.damageValue = damage_value;                    
        this.multiType = multi_type;            
        this.multiArea = multi_area;              
        this.shotType = shot_type;
        this.shotSpeed = shot_speed;
        this.shotTime = shot_time;
        this.shotLifeTime = shot_life_time;
        this.damageEffectType = damage_effect_type;
        this.damageEffectShowType = damage_effect_show_type;
        this.damageEffectPos = damage_effect_pos;
        this.moveDelaySpeed = move_delay_speed;
        this.moveDelayTime = move_delay_time;
        this.continueDamageTime = continue_damage_time;
        this.continueDamageCount = continue_damage_count;
        this.continueDamageValue = continue_damage_value;
        this.addDamageTime = add_damage_time;
        this.addDamageValue = add_damage_value;
        this.criticalRandom = critical_random;
        this.criticalDamage = critical_damage;
        this.targetType = target_type;
    }

}
