using UnityEngine;

/// <summary>
/// Tutorial overlay that tells its receiver when it is closed, then removes itself.
/// </summary>
public class CTutorialBlack : MonoBehaviour {
	
	protected GameObject Receiver;

	// Use this for initialization
	void Awake () 
	{
		Init (null, "레드우드의 능력\n범위내 하하하하");
	}
		
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	/// <summary>
	/// The text argument is not used; only the receiver is kept.
	/// </summary>
	public void Init(GameObject complate_event_object, string text)
	{
		Receiver = complate_event_object; 
	}
	
	public void Close()
	{
		// Without a receiver the overlay just closes and sends no message.
		if (Receiver != null) 
		{
			Receiver.SendMessage ("PopupTutorialComplete",string.Empty);
		}
		GameObject.Destroy (gameObject);
	}
}
