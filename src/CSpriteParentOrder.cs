using UnityEngine;

public class CSpriteParentOrder : MonoBehaviour {
	protected SpriteRenderer spriteRenderer;
	
	// Use this for initialization
	void Awake () {
		// GetComponentInChildren also checks this object itself first.
		spriteRenderer 		= GetComponentInChildren<SpriteRenderer>();
	}
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {}
	
	public void SetParentOrder(int parent_order) {
		// Being one below the parent's order makes this sprite draw just behind it.
		spriteRenderer.sortingOrder = parent_order - 1;
	}
}
