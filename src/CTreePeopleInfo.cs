/*
 * Turns one tree-people entry of the deserialized JSON data into cost strings and three
 * CAttackInfo sets. These are the base attack and the two upgrade steps. The constructor loops
 * three times, picking a sub-map per pass from "attack_info", "upgrade_step1" or "upgrade_step2".
 * Each pass parses the same fields and stores the result in attackInfo or an upgradeInfo slot. A
 * missing key throws KeyNotFoundException, and a missing value throws when ToString is called on
 * it.
 */
using UnityEngine;
using System.Collections.Generic;

public class CTreePeopleInfo {

	public CAttackInfo attackInfo = null;
	/// <summary>
	/// Kept as text; readers such as the create menu item parse it, treating non-numbers as 0.
	/// </summary>
	public string createLeave = null;
	/// <summary>
	/// Index 0 holds upgrade step 1 and index 1 holds step 2, matching upgradeLeave.
	/// </summary>
	public CAttackInfo[] upgradeInfo = new CAttackInfo[2];
	public string[] upgradeLeave = new string[2];

	/// <summary>
	/// Scratch reference that holds the current pass's sub-map; it keeps the last one after
	/// construction.
	/// </summary>
	protected Dictionary<string, System.Object> attack_info_map = null; 


	public CTreePeopleInfo(Dictionary<string, System.Object> treepeople_info_map)
	{
		// These casts require string values; a JSON number here would make the cast throw
		// InvalidCastException.
		createLeave = (string)treepeople_info_map["create_leave"];
		upgradeLeave[0] = (string)treepeople_info_map["upgrade_leave_level1"];
		upgradeLeave[1] = (string)treepeople_info_map["upgrade_leave_level2"];
		
		// Pass 0 is the base attack, pass 1 upgrade step 1 and pass 2 upgrade step 2; the second
		// switch stores each pass under the same index.
		for (int i = 0; i < 3; i++) {
			
			float fvalue;
			int ivalue;
			bool ret;
			
			// A fresh object per pass, so values from an earlier pass never carry into the next
			// one.
			CAttackInfo info = new CAttackInfo();
			switch (i) {
			case 0:
				attack_info_map = (Dictionary<string, System.Object>)treepeople_info_map["attack_info"];
				break;
			case 1:
				attack_info_map = (Dictionary<string, System.Object>)treepeople_info_map["upgrade_step1"];
				break;
			case 2:
				attack_info_map = (Dictionary<string, System.Object>)treepeople_info_map["upgrade_step2"];
				break;
			}
			if (attack_info_map == null) 
			{
				Debug.Log("attack info map is null");
			}
			
			//- 공격범위
			 ret= float.TryParse(attack_info_map["collider_area"].ToString (), out fvalue);
			// Numeric fields go through ToString and then TryParse. A value of 1.5 becomes 1.5f,
			// and text that cannot be parsed becomes 0.
			info.colliderArea = (ret == true) ? fvalue : 0.0f;
			//- 타겟 방식
			info.shotType = (string)attack_info_map["shot_type"];
			//- 피해량
			ret = float.TryParse(attack_info_map["damage_value"].ToString (), out fvalue);
			info.damageValue = (ret == true) ? fvalue : 0.0f;
			//- 동시 피해 방식
			info.multiType = (string)attack_info_map["multi_type"];
			//- 동시 피해 범위
			ret = float.TryParse(attack_info_map["multi_area"].ToString (), out fvalue);
			info.multiArea = (ret == true) ? fvalue : 0.0f;
			//- 발사 속도
			ret = float.TryParse(attack_info_map["shot_speed"].ToString (), out fvalue);
			info.shotSpeed = (ret == true) ? fvalue : 0.0f;
			//- 발사 주기
			ret = float.TryParse(attack_info_map["shot_time"].ToString (), out fvalue);
			info.shotTime = (ret == true) ? fvalue : 0.0f;
			//- 발사체 소요시간
			ret = float.TryParse(attack_info_map["shot_life_time"].ToString (), out fvalue);
			info.shotLifeTime = (ret == true) ? fvalue : 0.0f;
			//- 대미지 이펙트 표현 방식
			info.damageEffectType = (string)attack_info_map["damage_effect_type"];
			//- 대미지 이펙트 생성 방식
			info.damageEffectShowType = (string)attack_info_map["damage_effect_show_type"];
			//- 대미지 이펙트 표현 위치
			info.damageEffectPos = (string)attack_info_map["damage_effect_pos"];
			//- 밀기 속도
			ret = float.TryParse(attack_info_map["move_delay_speed"].ToString (), out fvalue);
			info.moveDelaySpeed = (ret == true) ? fvalue : 0.0f;
			//- 밀리는 시간
			ret = float.TryParse(attack_info_map["move_delay_time"].ToString (), out fvalue);
			info.moveDelayTime = (ret == true) ? fvalue : 0.0f;
			//- 지속 피해 소요시간
			ret = float.TryParse(attack_info_map["continue_damage_time"].ToString (), out fvalue);
			info.continueDamageTime = (ret == true) ? fvalue : 0.0f;
			//- 지속 피해 횟수
			ret = float.TryParse(attack_info_map["continue_damage_count"].ToString (), out fvalue);
			info.continueDamageCount = (ret == true) ? fvalue : 0.0f;
			//- 지속 피해량
			ret = float.TryParse(attack_info_map["continue_damage_value"].ToString (), out fvalue);
			info.continueDamageValue = (ret == true) ? fvalue : 0.0f;
			//- 추가 대미지 피해 시간
			ret = float.TryParse(attack_info_map["add_damage_time"].ToString (), out fvalue);
			info.addDamageTime = (ret == true) ? fvalue : 0.0f;
			//- 추가 대미지 량
			ret = float.TryParse(attack_info_map["add_damage_value"].ToString (), out fvalue);
			info.addDamageValue = (ret == true) ? fvalue : 0.0f;
			//- 치명타 램덤수
			ret = int.TryParse(attack_info_map["critical_random"].ToString (), out ivalue);
			// Parsed as an integer, so "10" gives 10, while "10.5" fails to parse and falls back
			// to 0.
			info.criticalRandom = (ret == true) ? ivalue : 0;
			//- 치명타 추가 대미지
			ret = float.TryParse(attack_info_map["critical_damage"].ToString (), out fvalue);
			info.criticalDamage = (ret == true) ? fvalue : 0.0f;
			
			// Every set, upgrades included, is tagged as a tree-people attack.
			info.targetType = CCommonDefine.TARGET_TYPE_TREEPEOPLE;
			
			switch (i) {
			case 0:
				// The base set goes to attackInfo; passes 1 and 2 fill upgradeInfo[0] and
				// upgradeInfo[1].
				attackInfo = new CAttackInfo(info);
				break;
			case 1:
				upgradeInfo[0] = new CAttackInfo(info);
				break;
			case 2:
				upgradeInfo[1] = new CAttackInfo(info);
				break;
			}
			
		}
	}
}
