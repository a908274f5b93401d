using UnityEngine;

public class OnResizeScreen : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Full screen at the current width with a 16:9 height, so 1280 wide gives 720.
		Screen.SetResolution (Screen.width, (int)((float)Screen.width / 16.0f * 9.0f), true);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
