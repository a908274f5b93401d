using UnityEngine;

/// <summary>
/// Base of the bullets (CBullet_Parabola, CInstantSelfBullet...). The shooter sends "InitBullet"
/// with its attack info; the bullet keeps its own copy, so the shooter may retarget its info at
/// once. Subclasses move in FixedUpdate once isShot is set, and call DoDestroy when done.
/// </summary>
public class CBullet : MonoBehaviour
{
	public AudioClip hitSoundClip;					// 맞았을 때 소리, 없어도 됨

	protected CAttackInfo attackInfo;
	protected bool isShot = false;
	protected CMonsterHitEffectRepository hitEffectRepository;

	protected virtual void Awake()
	{
		GameObject gameModules = GameObject.Find("GameModules");
		if (gameModules != null) {
			hitEffectRepository = gameModules.GetComponent<CMonsterHitEffectRepository>();
		}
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
	}

	public void DoDestroy()
	{
		Destroy(gameObject);
	}
}
