using UnityEngine;

public class CWaveBackground : MonoBehaviour 
{
    public string cameraMoveDir;

    protected Animator animator;


    private void Awake()
    {
        animator = GetComponentInChildren<Animator>();
    }

	// Use this for initialization
	void Start () 
    {

	}
	
	// Update is called once per frame
	void Update () 
    {
	
	}

    /// <summary>
    /// The main camera must handle CameraMove. The move is sent before the Open trigger.
    /// </summary>
    public void Open()
    {
        Camera.main.gameObject.SendMessage("CameraMove", cameraMoveDir);
        animator.SetTrigger("Open");
    }
}
