/*
 * Performs a burst of area hits around the hero, counted down across repeated SkillShot calls.
 * SkillReady reloads hitCount from attackCount. Each SkillShot spends one hit, gathers
 * Monster-layer colliders within multiArea and deals a quarter-damage direct hit. When the count
 * reaches zero, a full-strength final hit with vibration and a hit effect ends the skill.
 */
using UnityEngine;
using System.Collections;

public class CHeroSkill_FastContinueAttack : CHeroSkill {
	public AudioClip fastHitAudioClip;
	public AudioClip lastHitAudioClip;
	public int attackCount;

	protected int hitCount;
	
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	public override void SkillReady(){
		hitCount = attackCount;
		SkillAnimation (hero.lastShotDirectionName);
	}
	
	/*
	 * 데미지가 적용되는 시간을 표현하지 않고, SkillShot에서 곧 바로 적용시킨다.
	 * 
	 */
	public override IEnumerator SkillTimer(){
		yield return null;
	}
	
	public override void SkillShot(){
		// With attackCount 3, the calls leave hitCount at 2 and then 1 for two light hits, then 0
		// for the final hit. With attackCount 1, the first call is already the final one.
		hitCount -= 1;
		
		Collider2D[] monsters = Physics2D.OverlapCircleAll(hero.transform.position, skillAttackInfo.multiArea, 1 << LayerMask.NameToLayer("Monster"));

		// The rapid-hit sound plays once, on the first shot.
		if (hitCount == attackCount - 1) {
			CGameSound.PalyEffectSound (fastHitAudioClip, transform.position, 1);
		}

		if (hitCount <= 0) {
			CGameSetting.DoVibration();

			Object prefab = Resources.Load(CCommonDefine.GetShotHitEffectPrefab(skillAttackInfo.damageEffectShowType));
			Instantiate(prefab, hero.transform.position, Quaternion.identity);

			CAttackInfo lastAttackInfo = new CAttackInfo (skillAttackInfo);
			// The final hit passes isFlyCheck false, so Sky monsters are hit even when the hero
			// can't attack flying units.
			AttackMonsters(false, lastAttackInfo, monsters);

			SkillComplate ();
		}
		else {
			// A light hit that finds no monster ends the whole burst early.
			if(monsters.Length <= 0) {
				SkillComplate();
				return;
			} 
			
			// Damage is a quarter of the skill's, so a damageValue of 100 becomes 25. Every other
			// argument is a fixed value.
			CAttackInfo multi_attack_info = new CAttackInfo(
				0,
				skillAttackInfo.damageValue * 0.25f,
				"Single",
				0,
				"Direct",
				0.0f,
				0.0f,
				0.0f,
				"Default",
				"SmallExplosion",
				string.Empty,
				0.0f,
				0.0f,
				0.0f,
				0.0f,
				0.0f,
				0.0f,
				0.0f,
				0,
				0.0f,
				CCommonDefine.TARGET_TYPE_HERO
				);

			AttackMonsters (true, multi_attack_info, monsters); 
		}
	}

	protected void AttackMonsters(bool isFlyCheck, CAttackInfo skill_info, Collider2D[] monsters){
		foreach(Collider2D monsterCollider in monsters)
		{
			if(monsterCollider.tag != "Monster")
			{
				continue;
			}
			
			CMonster monster = monsterCollider.GetComponent<CMonster>();

			if(isFlyCheck && monster.monsterInfo.moveType == "Sky" && !hero.isFlyAttack)
			{
				continue;
			}
			
			// Each monster receives its own copy of the attack info.
			CAttackInfo attackInfo = new CAttackInfo (skill_info);
			monsterCollider.gameObject.SendMessage("HitMonster", attackInfo);				
		}
	}

	public override void SkillComplate(){
		hero.SendMessage (skillName + "Complate");
	}
	
	public override void SkillAnimation(string direction_name){
		AnimatorStateInfo currentState = hero.animator.GetCurrentAnimatorStateInfo(0);

		string animation_name;

		// Side and down directions use SShot_ plus skillName. Every other name, including unknown
		// ones, uses SBShot_.
		if (direction_name == "Left" 
		           || direction_name == "Right"
		           || direction_name == "LeftDown" 
		           || direction_name == "RightDown") {
			animation_name = "SShot_" + skillName;
		} else {
			animation_name = "SBShot_" + skillName;
		}

		if (!currentState.IsName (animation_name)) {
			hero.animator.SetTrigger(animation_name);
		}
	}
}
