/*
 * Shows and hides the TouchLock object found in Awake, which also switches it off at start. The
 * lock counts as on whenever that object is active.
 */
using UnityEngine;

public class CTouchManager : MonoBehaviour
{
    protected GameObject touchLock;

    private void Awake()
    {
        touchLock = GameObject.Find("TouchLock");
        TouchLockOff();
    }

    private void Start()
    {
    }

    public void TouchLockOn()
    {
        // Both toggles do nothing when no TouchLock object was found.
        if (touchLock == null)
        {
            return;
        }

        touchLock.SetActive(true);
    }

    public void TouchLockOff()
    {
        if (touchLock == null)
        {
            return;
        }

        touchLock.SetActive(false);
    }

    public bool IsPreCreateTouchLock()
    {
        if (touchLock.activeSelf)
        {
            return true;
        }

        return false;
    }
}
