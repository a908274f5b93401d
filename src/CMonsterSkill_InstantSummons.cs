/*
 * Spawns three monsters onto neighbouring paths when Cast runs, then reports completion in the
 * same call. CastReady and CastTimer do nothing here, so Cast is the only entry point.
 * CMonsterSkill_Summons reuses SummonCast and the shared fields.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CMonsterSkill_InstantSummons : CMonsterSkill {

	/// <summary>
	/// Indexed by loop position 0 to 2, one name per spawned monster.
	/// </summary>
	public string[] summonMonsterNames = new string[3]{ string.Empty,  string.Empty, string.Empty};
	public Object castPrefab;	// 시전 프리팹
	public float castDelay;

	protected bool isSkillStart;

	/// <summary>
	/// Keeps growing across casts so generated ids stay distinct between rounds.
	/// </summary>
	protected int summonCount = 0;

	public CMonsterSkill_InstantSummons()
	{
	}

	protected override void Awake()
	{
		base.Awake ();
	}

	protected override void Start()
	{
		base.Start ();
	}


	public override void InitCast(CMonster monster)
	{
		base.InitCast (monster);
	}

	public override void CastReady()
	{
	}

	public override IEnumerator CastTimer()
	{
		yield return null;
	}

	public override void Cast()
	{
		SummonCast ();
		CastComplate ();
	}

	protected void SummonCast()
	{
		int count = 2;

		for (int i = 0; i <= count; i++) {
			summonCount++;
			// Paths run downward from the caster's: with pathNum 5 the three spawns use path3,
			// path4 and path5, each starting at that path's first point.
			int path_num = skillUseMonster.pathNum - (count - i);
			string path_name = "path" + path_num;
		
			Vector3[] path = iTweenPath.GetPath(path_name);

			// Ids combine caster id, slot and running count; a first cast from "m1" yields
			// "m1-0-1", "m1-1-2", "m1-2-3".
			string monster_id = skillUseMonster.monsterId + "-" + i + "-" + summonCount;
			monsterFactory.CreateMonster (monster_id,  summonMonsterNames [i], path[0], path_num.ToString (), false);

			GameObject monster_obj = monsterFactory.FindMonster (monster_id);

			CMonster monster = null;

			if (monster_obj != null) {
				monster = monster_obj.GetComponent<CMonster> ();
				// Each spawn is placed one distance unit ahead of the caster and added to the
				// level's monster total.
				monster.distance = skillUseMonster.distance + 1;

				gameLevel.totalPartMonsterCount++;

				if (monster != null) {
					// The cast effect is parented to the new monster so it moves with it.
					GameObject monster_shadow = (GameObject)Instantiate (castPrefab, monster_obj.transform.position, Quaternion.identity);
					monster_shadow.transform.parent = monster.transform;

				}
			}
		}
	}

	public override void CastComplate()
	{
		skillUseMonster.SendMessage (this.skillName + "Complate");
	}
}
