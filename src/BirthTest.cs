/*
 * Draws one immediate-mode GUI button; each click spawns a copy of BirthPref under the "UI Root"
 * object with unit local position and scale.
 */
using UnityEngine;

public class BirthTest : MonoBehaviour {

	public GameObject BirthPref;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnGUI(){
		if (GUI.Button(new Rect(10, 10, 150, 100), "I am a button")) {
			GameObject Birth = (GameObject)GameObject.Instantiate(BirthPref,new Vector3(0,0,0),Quaternion.identity);
			// Parenting comes before the next two lines, so the position and scale they set are
			// relative to UI Root rather than the world.
			Birth.transform.parent =GameObject.Find("UI Root").transform;
			Birth.transform.localPosition =new Vector3(1,1,1);
			Birth.transform.localScale =new Vector3(1,1,1);
		}
	}
	
}
