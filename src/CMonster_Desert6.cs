/*
 * Monster whose repeating speed-up skill spawns a child collider during each cast. While the skill
 * is active, OnTriggerEvent plays a hit effect on monsters that enter and sends them FastCrazyMove
 * with 3. isSkillCast gates those events, runs from Skill1Cast until the skill's completion
 * message, and the collider is destroyed when the animation ends.
 */
using UnityEngine;

public class CMonster_Desert6 : CMonster {

	protected bool isSkillCast;
	protected GameObject colliderObject;
	protected Object colliderPrefab;
		

	public CMonster_Desert6()
	{
	}

	protected override void Awake()
	{
		base.Awake ();
		// Binding in Awake starts the skill's timer loop immediately, since its InitCast calls
		// CastReady.
		skill1 = GetComponent<CMonsterSkill_TimeSpeedUp> ();
		skill1.InitCast (this);
	}

	protected override void Start()
	{
		base.Start ();

		print (this.monsterInfo.monsterName);
		// Loaded after base.Start, using monsterInfo for the prefab path; a missing prefab just
		// means no collider is spawned.
		string prefab_path = CCommonDefine.GetMonsterSkillColliderPrefabPath (this.monsterInfo.monsterName);

		colliderPrefab = Resources.Load (prefab_path);
	}

	protected override void MovePath()
	{
		// Movement pauses from Cast until the skill's next timer pass clears isUse.
		if (skill1.IsUse () == true) {
			return;
		}


		base.MovePath ();
	}

	protected override void OnTriggerEnter2D (Collider2D collider)
	{
		base.OnTriggerEnter2D (collider);
	}

	public void OnTriggerEvent( Collider2D collider)
	{
		// Trigger events outside a cast are ignored.
		if (isSkillCast == false) {
			return;
		}

		if(collider.tag == "Monster") {
			Object hitEffect = hitEffectRepository.GetMonsterHitEffectPrefab ("Desert6Hit");
			Instantiate (hitEffect, collider.transform.position, Quaternion.identity);

			collider.SendMessage("FastCrazyMove", 3f);
		}
	}



	public override void HitMonster (CAttackInfo attack_info)
	{
		base.HitMonster (attack_info);
	}

	public override void SkillEndAnimation()
	{
		if (colliderObject != null) {
			Destroy (colliderObject);
		}
		base.SkillEndAnimation ();
		skill1.CastComplate ();
	}

	public override void Skill1Cast ()
	{
		isSkillCast = true;
		base.Skill1Cast ();

		if (colliderPrefab != null) {
			colliderObject = (GameObject)Instantiate (colliderPrefab, 
				new Vector3 (this.transform.position.x, this.transform.position.y, this.transform.position.z),
				Quaternion.identity);
			// Parented so the collider follows the monster while the skill runs.
			colliderObject.transform.parent = this.transform;
		}

		skill1.Cast ();
	}

	public override void Skill1Complate ()
	{
		// Arrives 0.5 s after the animation ends, via the skill's completion message.
		isSkillCast = false;
	}

}
