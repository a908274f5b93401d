/*
 * Holds a hero's name and four attack infos for a stage. Both filling constructors build new
 * CAttackInfo objects from the ones they are given instead of keeping the caller's references, so
 * each stage hero info owns its own attack info objects.
 */
using UnityEngine;
using System;						// exception을 쓰기 위함.
using System.Collections;			// ArrayList를 쓰기 위함.
using System.Collections.Generic;	// Dictionary을 쓰기 위함.
using CMiniJSON;

[System.Serializable]
public class CStageHeroInfo {
	public string heroName;
	public CAttackInfo baseAttackInfo;
	public CAttackInfo extAttackInfo;
	public CAttackInfo skill1AttackInfo;
	public CAttackInfo skill2AttackInfo;
	
	public CStageHeroInfo() {}
	
	public CStageHeroInfo(string hero_name,
			CAttackInfo base_attack_info, CAttackInfo ext_attack_info, CAttackInfo skill1_attack_info, CAttackInfo skill2_attack_info) {
		this.heroName 				= hero_name;
		this.baseAttackInfo			= new CAttackInfo(base_attack_info);
		// Only the ext attack may be null, and a null one stays null.
		this.extAttackInfo			= ext_attack_info != null ? new CAttackInfo(ext_attack_info) : null;
		this.skill1AttackInfo		= new CAttackInfo(skill1_attack_info);
		this.skill2AttackInfo		= new CAttackInfo(skill2_attack_info);
	}
	
	/// <summary>
	/// Copy constructor: the result has its own CAttackInfo objects, so replacing or changing a
	/// field on one instance does not reach the other; a null ext attack stays null.
	/// </summary>
	public CStageHeroInfo(CStageHeroInfo stage_hero_info) {
		this.heroName 				= stage_hero_info.heroName;
		this.baseAttackInfo			= new CAttackInfo(stage_hero_info.baseAttackInfo);
		this.extAttackInfo			= stage_hero_info.extAttackInfo != null ? new CAttackInfo(stage_hero_info.extAttackInfo) : null;
		this.skill1AttackInfo		= new CAttackInfo(stage_hero_info.skill1AttackInfo);
		this.skill2AttackInfo		= new CAttackInfo(stage_hero_info.skill2AttackInfo);
	}
}
