/*
 * Every 0.3 seconds, checks whether the monster stands on a NotAttackRoad collider. While it does,
 * its sprite fades to transparencyValue alpha; otherwise full alpha is restored. The coroutine
 * restarts itself by name after each check, so checking keeps repeating once Start runs.
 */
using UnityEngine;
using System.Collections;

public class CNotAttackRoadChecker : MonoBehaviour {

    CMonster monster;
    public float transparencyValue = 0.3f;

	// Use this for initialization
	void Awake ()
    {
        monster = this.GetComponent<CMonster>();
	}

    void Start()
    {
        StartCoroutine("CheckTypeRoadCroutine");
    }

	// Update is called once per frame
	void Update ()
    {
        
	}

    IEnumerator CheckTypeRoadCroutine()
    {
        yield return new WaitForSeconds(0.3f);

        CheckTypeRoad();

        StartCoroutine("CheckTypeRoadCroutine");
    }

    //도로 타입 체크
    void CheckTypeRoad()
    {
        
        // Only colliders in the NotAttackRoad layer within a 0.1 radius of the pivot count, so
        // touching the road's edge is enough.
        Collider2D[] list = Physics2D.OverlapCircleAll(transform.position, 0.1f, (1 << LayerMask.NameToLayer("NotAttackRoad")));

        if (list.Length > 0)
        {
            //타격 불가 도로 일 경우 투명하게 만듬.
            OnTransparency();               
        
        }
        else
            OffTransparency();
    }

    public void OnTransparency()
    {
        monster.isTransparency = true;
        // With the default transparencyValue of 0.3, the sprite is drawn at 30% opacity while
        // keeping its white tint.
        monster.sprite.renderer.material.color = new Color(1.0f, 1.0f, 1.0f, transparencyValue);
    }

    public void OffTransparency()
    {
        monster.sprite.renderer.material.color = new Color(1.0f, 1.0f, 1.0f, 1.0f);

        CMonsterSkill checkMonsterSkill = gameObject.GetComponent<CMonsterSkill>();

        if (checkMonsterSkill != null
            && checkMonsterSkill.isUse == true
            )
        {
            //스텔스중이면 투명함 풀지 않음 . 탑뷰에서는 안보임.
            if (monster.monsterName == "FloodMonster8")
            {
                // At this point the colour is already opaque again, and only isTransparency stays
                // true while this monster's skill is in use.
                return;
            }
        }

        monster.isTransparency = false;
    }
}
