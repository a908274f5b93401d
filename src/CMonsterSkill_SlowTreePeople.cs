/*
 * Slows every tree person in repeated rounds. CastReady starts a CastTimer loop only once. Each
 * pass waits castDelay, then either retries if no tree people exist or sets isUse and plays the
 * skill animation. CMonster_Flood6 then calls Cast and CastComplate. CastComplate clears isUse
 * and, after 0.5 s, reports completion and starts the next pass.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CMonsterSkill_SlowTreePeople : CMonsterSkill {

	public Object castPrefab;		// 시전 프리팹
	public float castDelay;

	protected bool isSkillStart;

	protected CTreePeopleFactory treePeopleFactory = null;


	public CMonsterSkill_SlowTreePeople()
	{
	}

	protected override void Awake()
	{
		base.Awake ();
	}

	protected override void Start()
	{
		base.Start ();
		treePeopleFactory = GameObject.Find ("GameModules").GetComponent<CTreePeopleFactory> ();
	}


	public override void InitCast(CMonster monster)
	{
		base.InitCast (monster);
	}

	public override void CastReady()
	{
		// isSkillStart is never cleared, so only the first CastReady starts the loop.
		if (isSkillStart == true) {
			return;
		}

		

		isSkillStart = true;
		StartCoroutine ("CastTimer");
	}

	public override IEnumerator CastTimer()
	{
		if (skillUseMonster.isDead == true) {
			yield break;
		}

		yield return new WaitForSeconds (castDelay);

		Dictionary<string, GameObject> treepeople_map = treePeopleFactory.GetTreePeopleMap ();

		// With no tree people the loop waits another castDelay and checks again, without
		// animating.
		if (treepeople_map.Count <= 0) {
			StartCoroutine ("CastTimer");
			yield break;
		}

		CGameSound.PalyEffectSound (skillUseMonster.skillReadyAudoiClip, transform.position, 1);
	
		// Setting isUse stops the Flood6 caster from moving until EndUse in CastComplate.
		isUse = true;

		this.CastAnimation (string.Empty);
	}

	public override void Cast()
	{
		CGameSound.PalyEffectSound (skillUseMonster.skillShotAudoiClip, transform.position, 1);

		Dictionary<string, GameObject> treepeople_map = treePeopleFactory.GetTreePeopleMap ();

		foreach( KeyValuePair<string, GameObject> pair in treepeople_map)
		{
			CTreePeople treepeople = pair.Value.gameObject.GetComponent<CTreePeople> ();
			// Each tree person gets the caster's name and a factor of 0.5.
			treepeople.MonsterSlowSkillAttack (skillUseMonster.monsterName, 0.5f);
		}
	}

	IEnumerator BeginMoveCoroutine()
	{
		// Half-second pause before reporting completion and restarting the timer.
		yield return new WaitForSeconds (0.5f);

		base.CastComplate ();
		StartCoroutine ("CastTimer");
	}

	public override void CastComplate()
	{
		EndUse ();

		StartCoroutine ("BeginMoveCoroutine");
	}
}
