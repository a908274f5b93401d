/*
 * Relays animation clip events from this object to its parent by SendMessage. This lets events in
 * the clips reach CMonster methods such as Skill1Cast, DieAnimation, SkillEndAnimation and
 * BuffEndAnimation.
 */
using UnityEngine;
public class CMonsterAnimation : MonoBehaviour
{		
	void Start()
	{
		
	}
	
	// Update is called once per frame
	void Update()
	{
		
	}

	public void AnimationSkill1CastEvent()
	{
		this.transform.parent.SendMessage("Skill1Cast");
	}
	
	public void AnimationEndEvent()
	{
		this.transform.parent.SendMessage("EndAnimation");
	}

	public void AnimationStartEvent()
	{
		this.transform.parent.SendMessage("StartAnimation");
	}

	public void AnimationDieEvent()
	{
		this.transform.parent.SendMessage("DieAnimation");
	}

	public void AnimationSkill1CastStartEvent()
	{
		this.transform.parent.SendMessage("SkillStartAnimation");
	}

	public void AnimationSkill1CastEndEvent()
	{
		this.transform.parent.SendMessage("SkillEndAnimation");
	}

	public void AnimationBuffEvent()
	{
		this.transform.parent.SendMessage( "BuffEndAnimation" );
	}
}
