using UnityEngine;

/// <summary>
/// Holds the story reference and has no behaviour of its own.
/// </summary>
public class CITutorialTree : MonoBehaviour {

	public CITutorialStory tutorialStory;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
