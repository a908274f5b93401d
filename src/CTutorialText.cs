/*
 * Shows tutorial text in a popup; Init sets the label, step name and receiver, and Close reports
 * that step name to the receiver before destroying this object.
 */
using UnityEngine;

public class CTutorialText : MonoBehaviour {

	public UILabel label;
	protected GameObject Receiver;
	protected string tutorialName;
	public GameObject TextPopup;

	private void Awake()
	{
	}

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void Init(GameObject complate_event_object, string tutorial_name, string text)
	{
		label.text = text;
		tutorialName = tutorial_name;
		Receiver = complate_event_object;
		TextPopup.SetActive(true);
	}

	public void SetText(string text)
	{
		label.text = text;
	}

	public void Close()
	{
		// Without a receiver from Init, Close only destroys the object.
		if(Receiver != null)
		{
			Receiver.SendMessage("TutorialStepComplated", tutorialName);
		}
		Destroy(gameObject);
	}
}
