using UnityEngine;

/// <summary>
/// The hero-book side of a hero skill. The next upgrade costs skillPrice + skillLevelPrice *
/// (skillLevel - 1); each upgrade adds the levelImpact values to the skill's CAttackInfo.
/// </summary>
public class CSkillInfo
{
	public string skillSprite;              //"_disable"를 붙이면 비활성 아이콘
	public string skillName;
	public string skillDesc;
	public string skillInfo;                //"1".."6" 스킬 설명 종류

	public int skillLevel;                  //1..10
	public int skillPrice;
	public int skillLevelPrice;

	//레벨업 시 증가량
	public float levelImpactDamageValue;
	public float levelImpactShotLifeTime;
	public float levelImpactMoveDelaySpeed;
	public float levelImpactMoveDelayTime;
	public float levelImpactMultiArea;
	public float levelImpactContinueDamageTime;
	public float levelImpactContinueDamageValue;
}
