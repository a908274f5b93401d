using UnityEngine;
using System.Collections;

public class CHeroSkill_MonsterLock : CHeroSkill {
	protected Object badSelectPrefab;
	protected Vector3 shotPos;

	public float moveLockTime;

	protected CPositionFactory positionFactory;
	
	// Use this for initialization
	void Awake () {
		badSelectPrefab = Resources.Load(CCommonDefine.GetBadSelectPrefabPath());
	}
	
	// Use this for initialization
	void Start () {
		positionFactory = GameObject.Find ("GameModules").GetComponent<CPositionFactory> ();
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
		StartCoroutine ("SkillDelayCroutine");

		/*
		 * skillName 해당 몬스터를 일정시간 동안 이동을 정지시키는 스킬	
		 */
	}

	/*
	 * 이동이 정지되는 간격을 설정할 때 사용할 수 있다.
	 * 이동 정지, 이동 재개, 이동 정지 형태의 방식을 구현할 때 용이
	 */
	private IEnumerator SkillDelayCroutine() {
		// A zero wait still pushes the rest to a later frame, which leaves room for a delay
		// between locks.
		yield return new WaitForSeconds(0);
		
		// Completion, 0.1 s later, is started before the lock so it does not wait on the hits.
		StartCoroutine ("SkillComplateDelayCoroutine");

		Debug.Log ("코스트 병사들을 소환해서 몬스터들을 정지시킴.");

		GameObject heroPosition = positionFactory.GetHeroPosition (hero.positionId);

		// The radius is twice colliderArea around the hero's position slot, e.g. 1.5 gives 3.
		Collider2D[] monsters = Physics2D.OverlapCircleAll (heroPosition.transform.position, skillAttackInfo.colliderArea * 2, 1 << LayerMask.NameToLayer ("Monster"));

		foreach(Collider2D monsterCollider in monsters)
		{
			if(monsterCollider.tag != "Monster")
			{
				continue;
			}

			// The lock lasts continueDamageTime; each monster gets its own info.
			CLockInfo lockInfo = new CLockInfo(skillAttackInfo.continueDamageTime, 
			                                   skillAttackInfo.damageEffectShowType);
			
			monsterCollider.gameObject.SendMessage("MoveLockIncantation",lockInfo); 
		}

		// The sound plays only if at least one monster was in range.
		if (monsters.Length > 0) {
			CGameSound.PalyEffectSound (skillAudioClip, transform.position, 1);
		}
	}
	
	public override void SkillComplate(){
		hero.SendMessage (skillName + "Complate");
	}
	
	private IEnumerator SkillComplateDelayCoroutine() {
		yield return new WaitForSeconds(0.1f);
		SkillComplate ();
	}
}
