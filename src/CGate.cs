using UnityEngine;

public class CGate : MonoBehaviour {

	/// <summary>
	/// Only a public flag set in the inspector or by other scripts; this class reads nothing
	/// itself.
	/// </summary>
	public bool isClose;

	// Use this for initialization
	void Awake () {
	
	}
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
