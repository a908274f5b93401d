using UnityEngine;

public class CSpriteOrder : MonoBehaviour {
	protected SpriteRenderer spriteRenderer;
	
	// Use this for initialization
	void Start () {
		spriteRenderer = GetComponent<SpriteRenderer>();
	}
	
	// Update is called once per frame
	void Update () {
		OrderZIndex();
	}
	
	public void OrderZIndex() {
		// The result always works out to -(y*1000), truncated. For example, y 1.5 gives -1500 and
		// y -2 gives 2000, so lower sprites draw on top.
		float temp = this.transform.position.y * 1000;
		if(temp <= 0) {
			 temp = Mathf.Abs(temp);
		} else {
			 temp = -temp;
		}
		spriteRenderer.sortingOrder = (int)temp;
	}
}
