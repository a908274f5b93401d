using UnityEngine;

public class CTotemAnimation : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	/// <summary>
	/// Animation events relay to the parent. SendMessage logs an error if the parent has no
	/// receiver for the message.
	/// </summary>
	public void DestroyAnimationEvent()
	{
		transform.parent.SendMessage("DoDestroy");
	}
	
	public void CreateComplateAnimationEvent()
	{
		transform.parent.SendMessage("StandComplate");
	}
}
