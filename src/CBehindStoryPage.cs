using UnityEngine;

public class CBehindStoryPage : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// This is called to remove a single story page object.
	/// </summary>
	public void DestroyPage()
	{
		Destroy(gameObject);
	}
}
