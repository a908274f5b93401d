/*
 * Base class for skill areas that track the monsters inside them by monsterId and pass each one to
 * subclass hooks. Awake copies the hero's first or second skill attack info, chosen by skillName.
 * Add and Remove call StartMonsterAttack and StopMonsterAttack, and DoDestroy stops every tracked
 * monster before destroying the zone.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CSkillAttackZone : MonoBehaviour {
	public string skillName;
	
	protected CStageInfo stageInfo;
	protected CAttackInfo attackInfo;
	protected Dictionary<string, CMonster> attackMonsterMap;
	
	/// <summary>
	/// skillName must already be set on the prefab, because Awake runs on instantiation; any value
	/// other than Skill1 or Skill2 leaves attackInfo null.
	/// </summary>
	protected virtual void Awake() {
		stageInfo = GameObject.Find("GameStageInfo").GetComponent<CStageInfo>();
		// 공격력 정보를 준비해놓은 곳에 위임한다.
		// 외부에서 공격력 정보를 하나하나 복사할 필요 없이 간단하게 생성하기 위한 방법으로 선택함
		if(skillName == "Skill1") {			// 아이스 스킬의 경우 첫번째 스킬
			attackInfo = new CAttackInfo(stageInfo.stageHeroInfo.skill1AttackInfo);
		} else if(skillName == "Skill2") {		// 스노우맨 스킬의 경우 두번째 스킬
			attackInfo = new CAttackInfo(stageInfo.stageHeroInfo.skill2AttackInfo);
		}
		
		attackMonsterMap = new Dictionary<string, CMonster>();
	}

	// Use this for initialization
	protected virtual void Start () {
		
	}
	
	public void AddSkillAttackZoneMonster(CMonster monster) {
		// A monster that is already inside is ignored, so a repeated entry does not start a second
		// attack.
		if(attackMonsterMap.ContainsKey(monster.monsterId)) {
			return;
		}
		attackMonsterMap.Add(monster.monsterId, monster);
		StartMonsterAttack(monster.monsterId);
	}
	
	public void RemoveSkillAttackZoneMonster(CMonster monster) {
		if(attackMonsterMap.ContainsKey(monster.monsterId)) {
			// Stop runs before Remove because the subclass hooks look the monster up in the map.
			StopMonsterAttack(monster.monsterId);
			attackMonsterMap.Remove(monster.monsterId);
		}
	}
	
	public void CreateSkillAttackZoneTimer() {
		StartCoroutine("SkillAttackZoneTimer");
	}
	
	protected virtual IEnumerator SkillAttackZoneTimer() { yield return null; }
	
	public virtual void StartMonsterAttack(string monster_id) {}
	
	public virtual void StopMonsterAttack(string monster_id) {}

	public void DoDestroy(float destroy_delay_time = 0.0f) {
		foreach(KeyValuePair<string, CMonster> monster in attackMonsterMap) {
			// Entries whose monster has been destroyed compare equal to null and are skipped.
			if(monster.Value == null) continue;
			StopMonsterAttack(monster.Value.monsterId);
		}
		attackMonsterMap.Clear();
		Destroy(gameObject, destroy_delay_time);
	}
}
