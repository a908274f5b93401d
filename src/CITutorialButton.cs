using UnityEngine;

/// <summary>
/// Forwards a collider click to the story.
/// </summary>
public class CITutorialButton : MonoBehaviour {

	public CITutorialStory tutorialStory;

	// Use this for initialization
	void Start () {
				
	}
	
	// Update is called once per frame
	void Update () {
	}

	/// <summary>
	/// Unity calls this only if the press and release both hit this object's collider.
	/// </summary>
	void OnMouseUpAsButton()
	{
		tutorialStory.NextTutorial ();
	}
}
