using UnityEngine;

public class StopTween : MonoBehaviour {

	private Vector3 prev;
	
	public GameObject grid;
	
	// Use this for initialization
	void Start () {
		prev = this.transform.localPosition;
	}
	
	// Update is called once per frame
	void Update () {
		// Any change in local position since the last frame, such as a drag, removes the grid's
		// tween so it stops moving.
		if(prev != this.transform.localPosition) {
			Debug.Log("click");
			Destroy(grid.GetComponent<TweenPosition>());
			
		}
		prev = this.transform.localPosition;
	}
	
}
