using UnityEngine;

public class CWaveStartBackground : MonoBehaviour
{
	public string cameraMoveDir;
	protected Animator animator;

	void Awake()
	{
		animator = GetComponentInChildren<Animator>();
	}

	// Use this for initialization
	void Start()
	{

	}

	// Update is called once per frame
	void Update()
	{

	}

	/// <summary>
	/// Needs a child Animator with an "Open" trigger and a main camera with a script handling
	/// CameraMove.
	/// </summary>
	public void Open()
	{
		Camera.main.gameObject.SendMessage("CameraMove", cameraMoveDir);
		animator.SetTrigger("Open");
	}
}
