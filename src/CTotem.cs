using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CTotem : MonoBehaviour
{
	protected SpriteRenderer sprite;
	protected Animator animator;
	protected CAttackInfo attackInfo;
	
	protected float lifeTime;
	protected ITotemIncantation totemIncantation;
	
	/// <summary>
	/// Works on a copy of the attack info. The lifetime timer starts only when a CTotemIncantation
	/// component is present.
	/// </summary>
	public virtual void InitTotemAttackInfo(CAttackInfo attack_info)
	{
		totemIncantation = GetComponent<CTotemIncantation>();
		
		attackInfo = new CAttackInfo(attack_info);
		
		lifeTime = attackInfo.shotLifeTime;
		
		if (totemIncantation != null)
		{
			totemIncantation.InitTotemAttackInfo(attackInfo);
			StartCoroutine("LifeDelayCoroutine");
		}
	}
	
	protected virtual void Awake()
	{
		sprite = GetComponentInChildren<SpriteRenderer>();
		animator = this.GetComponentInChildren<Animator>();
	}
	
	// Use this for initialization
	protected virtual void Start()
	{
	}
	
	public virtual IEnumerator LifeDelayCoroutine()
	{
		yield return new WaitForSeconds(lifeTime);
		animator.SetTrigger("Destroy");
	}
	
	// Update is called once per frame
	protected virtual void Update()
	{
		// Stop 상황에서도 Z-Index 정리가 필요하니 이곳에(Update가 Stop될 경우 test)
		OrderZIndex();
	}
	
	public void OrderZIndex()
	{
		// Lower totems draw on top: y = 1.5 gives order -1500, y = -0.2 gives 200. The int cast
		// truncates fractions.
		float y = transform.position.y * 1000f;
		
		if (y <= 0)
		{
			y = Mathf.Abs(y);
		}
		else
		{
			y = -1 * y;
		}
		
		sprite.sortingOrder = (int)y;
	}
	
	// 사라지는 함수
	public virtual void DoDestroy()
	{
		DestroyShowEffect();
		Destroy(gameObject);
	}

    protected virtual void OnTriggerEnter2D(Collider2D collider)
    {
        // Each entering monster triggers the incantation once; a totem without a CTotemIncantation
        // component does nothing.
        if (collider.tag == "Monster" && totemIncantation != null)
        {
            CMonster monster = collider.GetComponent<CMonster>();

            totemIncantation.Incantation(monster);
        }
    }

    public virtual void DestroyShowEffect()
    {
        
    }
}
