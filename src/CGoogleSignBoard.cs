using UnityEngine;

/// <summary>
/// Component with no behaviour yet; both Start and Update are empty.
/// </summary>
public class CGoogleSignBoard : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

}
