/*
 * Represents a map position with an id and an occupied flag that SetNotEmpty and SetEmpty switch.
 * OnCancel is an empty override point for subclasses.
 */
using UnityEngine;

public class CPosition : MonoBehaviour, ICancelable
{
   protected bool isNotEmpty = false;

    public string positionId;

    protected GameObject gameModules;
    protected CCancelNotificationCenter cancelNotification;
    public AudioClip selectAudioClip;

    protected SpriteRenderer spriteRenderer;

    protected virtual void Awake()
    {
        // GameObject.Find returns null when no active object is named GameModules, and the next
        // line would then throw.
        gameModules = GameObject.Find("GameModules");
        cancelNotification = gameModules.GetComponent<CCancelNotificationCenter>();

        spriteRenderer = GetComponentInChildren<SpriteRenderer>();
    }

    public void InitPosition(string position_id)
    {
        positionId = position_id;
    }

    public void SetNotEmpty()
    {
        isNotEmpty = true;
    }

    public void SetEmpty()
    {
        isNotEmpty = false;
    }

    public bool IsNotEmptyPosition()
    {
        if (isNotEmpty)
            return true;

        return false;
    }

    public virtual void OnCancel()
    {

    }
}
