/*
 * Keeps an effect sprite at the sorting order of the CMonster on its grandparent plus
 * addOrderValue, e.g. 500 + 2 draws at 502.
 */
using UnityEngine;

public class CSkillEffectOrder : MonoBehaviour {
	protected CMonster monster;
	protected SpriteRenderer sprite;
	
	public int addOrderValue;
	
	// Use this for initialization
	void Start () {
		sprite	= GetComponent<SpriteRenderer>();
	}
	
	// Update is called once per frame
	void Update () {
		monster = this.transform.parent.parent.GetComponent<CMonster>();
		sprite.sortingOrder = monster.sprite.sortingOrder + addOrderValue;
	}
	
	public void OrderZIndex() {
		if(monster != null) {
			sprite.sortingOrder = monster.sprite.sortingOrder + addOrderValue;
		} else if(addOrderValue > 0) {
			// Without a monster, a positive offset puts the effect at a fixed high order of 10002,
			// and any other offset puts it at 1.
			sprite.sortingOrder = 10002;
		} else {
			sprite.sortingOrder = 1;
		}
	}
}
