/*
 * A grass item that turns matching monsters into another kind. beforeMonsterNames and
 * afterMonsterNames are parallel arrays, so a monster whose name sits at index i becomes the name
 * at index i. Buff starts the monster's buff animation with this object as the callback. When that
 * animation ends, CMonster sends BuffComplate, which destroys the old monster and has the factory
 * create the new one at the same path distance and facing. The grass stays eaten until delayTime
 * passes.
 */
using UnityEngine;
using System.Collections;

public class CMonsterBuffItem_Grass : CMonsterBuffItem {

    public string[] beforeMonsterNames;
    public string[] afterMonsterNames;
    protected string transformationMonsterName;
    public float delayTime;

    protected bool isEmpty;

    protected Animator animator;
    
    protected override void Start()
    {
        base.Start();
        hitEffectRepository = gameModules.GetComponent<CMonsterHitEffectRepository>();

        animator = GetComponentInChildren<Animator>();
    }

    public override void Buff(CMonster monster)
    {
        base.Buff(monster);

        Debug.Log( "버프할 몬스터 이름 : " + monster.monsterInfo.monsterName );

        for( int i = 0; i < beforeMonsterNames.Length; ++i ) {
            string before_name = beforeMonsterNames[i];

            if( before_name == monster.monsterInfo.monsterName ) {
                // isEmpty lets the grass serve one monster until NewCreateGrassCoroutine regrows
                // it; later matches return.
                if( isEmpty ) {
                    return;
                }

                isEmpty = true;
                transformationMonsterName = afterMonsterNames[i];

                monster.BuffStartAnimation( gameObject );

                animator.SetTrigger( "Eat" );

                StartCoroutine( "NewCreateGrassCoroutine" );
            }
        }
    }

    public override void BuffComplate(CMonster buff_monster)
    {
        base.BuffComplate(buff_monster);

        // 버프를 받는 도중 공격당해 몬스터가 사망했을 경우
        if( buff_monster.isDead ) {
            return;
        }

        // 버프를 받는 도중 몬스터 객체가 삭제되버렸을 때
        if( buff_monster == null ) {
            return;
        }

        // Destroy takes effect at the end of the frame, so the position, id, path and distance
        // below can still be read.
        Destroy( buff_monster.gameObject );

        string new_monster_id = buff_monster.monsterId + "-tr"; //tr : transform
        
        Object hit_effect_prefab = hitEffectRepository.GetMonsterHitEffectPrefab( "Desert6Hit" );
        Object.Instantiate( hit_effect_prefab
                            , buff_monster.transform.position
                            , Quaternion.identity
        );

        monsterFactory.CreateMonster(new_monster_id, transformationMonsterName, buff_monster.transform.position, buff_monster.pathNum.ToString(), false, buff_monster.distance, buff_monster.dir);

        // 사망으로 인한 animation RightFlip 처리를 위해
        buff_monster.animator.speed = 1f;

        monsterFactory.RemoveMonster( buff_monster.monsterId, CCommonDefine.TARGET_TYPE_TRANSFORMATION );
    }

    private IEnumerator NewCreateGrassCoroutine()
    {
        yield return new WaitForSeconds( delayTime );

        isEmpty = false;

        animator.SetTrigger( "Create" );
    }
}
