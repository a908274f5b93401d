/*
 * Pressing and releasing on this object's collider sends NotificationCancelAll to the GameModules
 * object found in Awake.
 */
using UnityEngine;

public class CCancelColliderArea : MonoBehaviour
{
    protected GameObject gameModules;
    
	protected void Awake()
	{
		gameModules = GameObject.Find("GameModules");	
	}
	
	protected void Start ()
	{
	
	}
	
	void Update ()
	{

	}
    
    protected void OnMouseUpAsButton()
    {
        gameModules.SendMessage("NotificationCancelAll");
    }
}
