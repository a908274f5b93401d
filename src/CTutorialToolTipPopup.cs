using UnityEngine;

/// <summary>
/// Has no state and no handlers; adding it to an object changes nothing.
/// </summary>
public class CTutorialToolTipPopup : MonoBehaviour
{

	// Use this for initialization
	void Start()
	{

	}

	// Update is called once per frame
	void Update()
	{

	}
}
