using UnityEngine;

/// <summary>
/// Holds the display parts of one selection step, toggled between the empty sample state, the open
/// state and the chosen state.
/// </summary>
public class CSchoolSelectForm : MonoBehaviour 
{
	public GameObject inside;
	public GameObject insideSelect;

	public GameObject SampleLabel;

	public GameObject border;
	public GameObject edge;

	public UILabel label;

	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
}
