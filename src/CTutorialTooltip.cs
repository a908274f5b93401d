using UnityEngine;

public class CTutorialTooltip : MonoBehaviour
{
	public UILabel tooltipLabel;
	public string tutorialName;
	public GameObject Receiver;

	// Use this for initialization
	void Start()
	{

	}

	// Update is called once per frame
	void Update()
	{

	}

	public void Init(GameObject complate_event_object, string tutorial_name, string text)
	{
		tooltipLabel.text = text;
		tutorialName = tutorial_name;
		Receiver = complate_event_object;
	}

	/// <summary>
	/// Notifies the receiver first, then plays the scale tween backwards. The object is destroyed
	/// 0.5 seconds later so the shrink can finish.
	/// </summary>
	public void close()
	{
		if (Receiver != null)
		{
			Receiver.SendMessage("TutorialStepComplated", tutorialName);
			// A second close before the destroy notifies no one.
			Receiver = null;
		}
		GetComponent<TweenScale>().PlayReverse();
		Destroy(gameObject, 0.5f);
	}

	public void Destroy()
	{

	}

	/// <summary>
	/// Immediate-mode button at fixed screen pixels that closes the tooltip like the NGUI close
	/// does.
	/// </summary>
	void OnGUI()
	{
		if (GUI.Button(new Rect(500, 70, 50, 50), "x1"))
		{
			close();
		}
	}
}
