using UnityEngine;

/// <summary>
/// Base of the bullets (CBullet_Parabola, CInstantSelfBullet...). The shooter sends "InitBullet"
/// with its attack info; the bullet keeps its own copy, so the shooter may retarget its info at
/// once. A plain bullet flies straight to the target position in FixedUpdate; a single shot hits
/// when it touches its target monster (hit sound, hit effect, HitMonster) and is destroyed, and a
/// bullet that reaches the position without a hit is destroyed there.
/// </summary>
public class CBullet : MonoBehaviour
{
	public AudioClip hitSoundClip;					// 맞았을 때 소리, 없어도 됨

	protected CAttackInfo attackInfo;
	protected bool isShot = false;
	protected CMonsterHitEffectRepository hitEffectRepository;

	protected virtual void Awake()
	{
		hitEffectRepository = GameObject.Find("GameModules").GetComponent<CMonsterHitEffectRepository>();
	}

	protected virtual void Start()
	{
	}

	public virtual void InitBullet(CAttackInfo attack_info)
	{
		attackInfo = new CAttackInfo(attack_info);
		isShot = true;
	}

	protected virtual void FixedUpdate()
	{
		if(!isShot) {
			return;
		}
		transform.position = Vector3.MoveTowards(transform.position, attackInfo.targetMonsterPos, attackInfo.shotSpeed * Time.deltaTime);
		if(transform.position == attackInfo.targetMonsterPos) {
			DoDestroy();
		}
	}

	// 목표 몬스터에 닿으면 단일 공격
	void OnTriggerEnter2D(Collider2D other)
	{
		if(!isShot || attackInfo.multiType == "Multi" || other.tag != "Monster") {
			return;
		}
		CMonster monster = other.GetComponent<CMonster>();
		if(monster == null || monster.monsterId != attackInfo.targetMonsterId) {
			return;
		}
		isShot = false;
		if(hitSoundClip != null) {
			CGameSound.PalyEffectSound(hitSoundClip, transform.position, 1.0f);
		}
		Instantiate(hitEffectRepository.GetMonsterHitEffectPrefab(attackInfo.damageEffectShowType), transform.position, Quaternion.identity);
		other.gameObject.SendMessage("HitMonster", new CAttackInfo(attackInfo));
		DoDestroy();
	}

	public void DoDestroy()
	{
		Destroy(gameObject);
	}
}
