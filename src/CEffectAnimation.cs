/*
 * An animation event calls this at the clip's end, and it tells the parent to run DoDestroy.
 */
using UnityEngine;

public class CEffectAnimation : MonoBehaviour
{
	void Start ()
	{
	
	}
	
	void Update ()
	{
	
	}
    
    public void AnimationEndEvent()
    {
        transform.parent.SendMessage("DoDestroy");
    }
}
