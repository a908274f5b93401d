/*
 * Base for map items that buff monsters. Start caches the factories from the GameModules object.
 * When a collider tagged Monster enters, its CMonster is passed to Buff unless it is walking in
 * reverse. Buff and BuffComplate do nothing here; subclasses override them.
 */
using UnityEngine;

public class CMonsterBuffItem : MonoBehaviour {
    protected GameObject gameModules;
    protected CMonsterFactory monsterFactory;
    protected CTreePeopleFactory treePeopleFactory;
    protected CMonsterHitEffectRepository hitEffectRepository;

    protected virtual void Start () {
        gameModules = GameObject.Find("GameModules");
        monsterFactory = gameModules.GetComponent<CMonsterFactory>();
        treePeopleFactory = gameModules.GetComponent<CTreePeopleFactory>();
	}

	void Update () {
	
	}

    public virtual void Buff(CMonster buff_monster) {}

    public virtual void BuffComplate(CMonster buff_monster) {}

    protected virtual void OnTriggerEnter2D(Collider2D collider)
    {
        if( collider.tag == "Monster" ) {
            CMonster buff_monster = collider.GetComponent<CMonster>();

            if( buff_monster.isReverse ) {
                return;
            }

            Buff( buff_monster );
        }
    }
}
