/*
 * Each frame, when useSortingOrder is set, puts this sprite one sorting order below the first
 * sprite renderer on or under the BabyTree-tagged object, so it draws behind the tree.
 */
using UnityEngine;

public class CFenceShield_Back : MonoBehaviour
{
	protected SpriteRenderer babyTreeSpriteRenderer;
	protected SpriteRenderer spriteRenderer;
	
	public bool useSortingOrder = false;
	
	// Use this for initialization
	void Start ()
	{
		babyTreeSpriteRenderer = GameObject.FindGameObjectWithTag("BabyTree").gameObject.GetComponentInChildren<SpriteRenderer>();
		spriteRenderer = GetComponent<SpriteRenderer>();
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(useSortingOrder)
		{
			spriteRenderer.sortingOrder = babyTreeSpriteRenderer.sortingOrder - 1;
		}
	}
}
