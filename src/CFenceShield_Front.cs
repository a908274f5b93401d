/*
 * Keeps a shield front sprite drawn one sorting order above the baby tree's sprite when
 * useSortingOrder is set, and passes destroy requests on to its parent.
 */
using UnityEngine;

public class CFenceShield_Front : MonoBehaviour {
	protected SpriteRenderer babyTreeSpriteRenderer;
	protected SpriteRenderer spriteRenderer;
	public bool useSortingOrder = false;
	
	// Use this for initialization
	void Start () {
		babyTreeSpriteRenderer = GameObject.FindGameObjectWithTag("BabyTree").GetComponentInChildren<SpriteRenderer>();
		spriteRenderer = GetComponent<SpriteRenderer>();
	}
	
	// Update is called once per frame
	void Update () {
		if (useSortingOrder == true)
			spriteRenderer.sortingOrder = babyTreeSpriteRenderer.sortingOrder + 1;
	}
	
	public void DoDestroy() {
		// SendMessage calls DoDestroy on every script attached to the parent object.
		transform.parent.SendMessage("DoDestroy");
	}
}
