/*
 * Creates monster objects and tracks the live ones by id. CreateMonster loads each prefab from the
 * asset bundle once and caches it by name. It instantiates the monster under the Monsters object,
 * can place it partway along a path, calls InitMonster, then registers it in monsterMap.
 * CMonster.DoDestroy and the grass buff call RemoveMonster, which also asks CGameLevel to check
 * for the next wave unless the removal is a transformation.
 */
using UnityEngine;
using System.Collections.Generic;

public class CMonsterFactory : MonoBehaviour
{
    public Dictionary<string, GameObject> monsterMap;
    protected SortedDictionary<string, Object> monsterPrefabMap;
    protected GameObject monsterOwnerObject;

    protected CGameLevel gameLevel;
    
    void Awake()
    {
        monsterMap = new Dictionary<string, GameObject>();
        monsterPrefabMap = new SortedDictionary<string, Object>();
    }

    // Use this for initialization
    void Start()
    {
		monsterOwnerObject = GameObject.Find( "Monsters" );
        gameLevel = GameObject.Find( "GameModules" ).GetComponent<CGameLevel>();
    }

    // Update is called once per frame
    void Update()
    {
    }

    // 몬스터 가져오기
    public void LoadMonsterInfo()
    {
    }

    // 몬스터 생성 트리거.
    public void CreateMonster(string monster_id,
                              string monster_name,
                              Vector3 start_position,
                              string path_num,
                              bool is_mutation,
                              float distance = 0f,
                              CMonster.DIRECTION dir = CMonster.DIRECTION.LEFT
                              )
    {
        // Each prefab is loaded once per name and reused for later spawns.
        bool is_contains_key = monsterPrefabMap.ContainsKey( monster_name );
        if( !is_contains_key ) {

            string prefab_file_path = CCommonDefine.GetStageMonsterPrefabFilePath( monster_name );

            Object moster_prefab = null;
            moster_prefab = CAssetbundle.Load(prefab_file_path);

            monsterPrefabMap.Add( monster_name, moster_prefab );
        }

        Object moster_prefab_loaded = monsterPrefabMap[monster_name];

        GameObject monster_object = (GameObject)GameObject.Instantiate(
                moster_prefab_loaded,
                start_position,
                Quaternion.identity
        );

        monster_object.transform.parent = monsterOwnerObject.transform;
        
        CMonster monster = monster_object.GetComponent<CMonster>();

        // The grass buff passes its old monster's distance and facing so the replacement continues
        // from there; a fresh spawn with the default 0 starts at the path beginning. Only RIGHT is
        // flipped here; CheckAnimation sets facing once the monster moves.
        if( distance > 0 ) {
            monster.distance = distance;

            monster.dir = dir;
            if( monster.dir == CMonster.DIRECTION.RIGHT ) {
                monster.RightFlip();
            }
        }

        // Runs before the monster's Start, which comes later but before its first Update, so the
        // path is ready when movement begins.
        monster.InitMonster( monster_id, path_num, is_mutation );

        if( monster != null ) {
            // Dictionary.Add throws on a duplicate key, so each live monster id must be unique.
            monsterMap.Add(monster_id, monster_object);
        }
    }

    // 몬스터 가져오기
    public GameObject FindMonster(string monster_id)
    {
        GameObject monster = null;

        if (monsterMap.ContainsKey(monster_id))
        {
            monster = monsterMap[monster_id];
        }

        // Unknown ids return null.
        if (monster == null)
        {
            return null;
        }

        return monster;
	}

    // 몬스터 삭제
    public bool RemoveMonster(string monster_id, string dead_type)
    {
        bool remove = false;

        // An unknown id returns false and skips the wave check.
        if (monsterMap.ContainsKey(monster_id))
        {
            remove = monsterMap.Remove(monster_id);
			
            // A transformation replaces a monster rather than ending it, so no wave check runs.
            if( dead_type != CCommonDefine.TARGET_TYPE_TRANSFORMATION ) {
                gameLevel.CheckNextWave( dead_type );
            }
        }

        return remove;
    }
}
