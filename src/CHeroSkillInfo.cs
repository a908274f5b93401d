using UnityEngine;

/// <summary>
/// One skill of a hero: what the hero book shows (skillInfo) and what the skill does in a stage
/// (attackInfo, already raised to the skill's level). An upgrade adds skillInfo's levelImpact
/// values to attackInfo in place.
/// </summary>
public class CHeroSkillInfo
{
	public CSkillInfo skillInfo;
	public CAttackInfo attackInfo;
}
