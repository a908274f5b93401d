/*
 * Acts as a tap target placed over an ally. InitTargetAllyEffect slows the ally's animation to
 * half speed. Tapping the effect enough times restores full speed and plays the effect's "Destroy"
 * animation.
 */
using UnityEngine;

public class CTargetAllyEffect : MonoBehaviour
{
	public bool isSlowShot = false;
	protected int slowTouchCount = 0;
	
	protected Animator animator;
	protected CAlly allyUnit;
	
	void Awake()
	{
		animator = this.GetComponentInChildren<Animator>();
	}

	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
	}

	void OnMouseUpAsButton()
	{
		Debug.Log("Target Ally Effect Touch");

		if (!isSlowShot)
		{ return; }

		// With the count of 1 set at init, the first tap brings it to 0 and ends the slow.
		slowTouchCount--;

		if (slowTouchCount > 0)
		{ return; }

		// 터치 이펙트 사라지게 함
		EffectDestroy();

		allyUnit.animator.speed = 1f;
		isSlowShot = false;
		slowTouchCount = 0;
	}

	/// <summary>
	/// A null ally leaves isSlowShot false, so taps are ignored. Otherwise the effect is drawn one
	/// sorting step above the ally's sprite and moved 2 units toward negative z.
	/// </summary>
	public void InitTargetAllyEffect(CAlly ally)
	{
		if (ally == null) { return; }

		allyUnit = ally;

		allyUnit.animator.speed = 0.5f;
		isSlowShot = true;
		slowTouchCount = 1;

		GetComponentInChildren<SpriteRenderer>().sortingOrder = allyUnit.sprite.sortingOrder + 1;
		transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z - 2);
	}

	public void EffectDestroy()
	{		
		animator.SetTrigger("Destroy");
	}

	public void DoDestroy()
	{
		Destroy(gameObject);
	}
}
