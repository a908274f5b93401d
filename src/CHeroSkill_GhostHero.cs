/*
 * Summons a temporary ghost copy of the hero at the hero's position slot and removes it after
 * ghostLifeTime seconds. Start loads the ghost prefab from the hero's unitName and caches the
 * position factory and the hit-effect repository. SkillShot spawns the ghost with a GenieCreate
 * effect, parents it to the slot, gives it the slot id and completes at once. A separate coroutine
 * for each cast handles the removal.
 */
using UnityEngine;
using System.Collections;

public class CHeroSkill_GhostHero : CHeroSkill {
	public float ghostLifeTime;

	protected GameObject gameModules;
	protected Object ghostPrefab;

	protected CPositionFactory positionFactory;
	protected CPosition heroPosition;

	protected GameObject ghostObject;

	protected CMonsterHitEffectRepository hitEffectRepository;

	// Use this for initialization
	void Start () {
		gameModules = GameObject.Find ("GameModules");
		positionFactory = gameModules.GetComponent<CPositionFactory> ();
		ghostPrefab = Resources.Load (CCommonDefine.GetHeroGhostPrefab (hero.unitName));
		hitEffectRepository = gameModules.GetComponent<CMonsterHitEffectRepository> ();
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	public override void SkillReady(){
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
		CGameSound.PalyEffectSound (skillAudioClip, hero.transform.position, 1);

		Vector3 ghost_hero_pos = new Vector3 (hero.transform.position.x, 
		                                      hero.transform.position.y, 
		                                      1);

		// Without a loaded ghost prefab, no ghost or effect appears, but the skill still completes
		// below.
		if (ghostPrefab != null) {
			positionFactory = gameModules.GetComponent<CPositionFactory>();
			heroPosition = positionFactory.GetHeroPosition(hero.positionId).GetComponent<CPosition>();

			// The ghost sits 0.1 above the slot and 2 units lower on z. The creation effect goes
			// 1.3 above the ghost.
			Vector3 instant_pos = new Vector3(heroPosition.gameObject.transform.position.x, 
			                                  heroPosition.gameObject.transform.position.y + 0.1f, 
			                                  heroPosition.gameObject.transform.position.z - 2);

			ghostObject = (GameObject)Instantiate (ghostPrefab, 
			                                       instant_pos, 
			                                       Quaternion.identity);
			Object createEffectPrefab = hitEffectRepository.GetMonsterHitEffectPrefab("GenieCreate");
			
			Vector3 effectPos = new Vector3(ghostObject.transform.position.x, 
			                                ghostObject.transform.position.y + 1.3f, 
			                                ghostObject.transform.position.z);
			
			Instantiate(createEffectPrefab, effectPos, Quaternion.identity);
			
			// Parenting the ghost to the slot makes it follow the slot's transform.
			ghostObject.transform.parent = heroPosition.transform;

			Debug.Log("heoro position id : " + hero.positionId);

			ghostObject.GetComponent<CGhost>().positionId = hero.positionId;
			
			// Each cast starts its own timer for the ghost it made.
			StartCoroutine("DestroyGhostCoroutine", ghostObject);
		}
		
		SkillComplate ();
	}

	/// <summary>
	/// The ghost is taken as an argument rather than read from ghostObject, which the next cast
	/// overwrites. This way each ghost is removed on its own schedule.
	/// </summary>
	private IEnumerator DestroyGhostCoroutine(GameObject ghost_object) {
		yield return new WaitForSeconds(ghostLifeTime);
		
		// A ghost that was already destroyed elsewhere compares equal to null in Unity, so its
		// removal effect is skipped.
		if (ghost_object != null) {
			Object createEffectPrefab = hitEffectRepository.GetMonsterHitEffectPrefab("GenieCreate");

			Vector3 effectPos = new Vector3(ghost_object.transform.position.x, 
			                                ghost_object.transform.position.y + 1.3f, 
			                                ghost_object.transform.position.z);
			
			Instantiate(createEffectPrefab, effectPos, Quaternion.identity);

			Destroy(ghost_object);
		}
	}
	
	public override void SkillComplate(){
		hero.SendMessage (skillName + "Complate");
	}

	public override void SkillAnimation(string direction_name){
		AnimatorStateInfo currentState = hero.animator.GetCurrentAnimatorStateInfo(0);
		string animation_name = string.Empty;

		// The direction is ignored, and the trigger is always SShot_ plus skillName.
		animation_name = "SShot_" + skillName;

		if (!currentState.IsName (animation_name)) {
			hero.animator.SetTrigger(animation_name);
		}
	}
}
