/*
 * Skill button with a cooldown. UseSkill starts a cooldown of coolTimeMax seconds when none is
 * running, darkens the sprite, and sends the skill name as a message to the Hero. Update counts
 * the cooldown down and drives the sprite fill. When fewer than 0.1 seconds remain, Update
 * activates the end target if it is inactive and sends it SkillCoolTimeEnd.
 */
using UnityEngine;

public class CHeroSkillButton_CoolTime : MonoBehaviour {
    public string coolTimeEndObjectName;
    public float coolTimeMax = 3.0f;
    protected GameObject coolTimeEndTarget;
    protected float coolTime;
    protected UISprite coolDownSprite;
    
    public string skillName;
    public CHero hero;
    
    /// <summary>
    /// Returns true, and restarts the cooldown, only when no cooldown is running. A false result
    /// means the skill is still cooling down.
    /// </summary>
    public bool IsNotUseSkill() {
        if(coolTime <= 0.0f) {
            coolTime = coolTimeMax;
            return true;
        }
        
        return false;
    }
    
    public void UseSkill() {
        if(IsNotUseSkill()) {
            coolDownSprite.spriteName = skillName + "_dark";
            GameObject.FindGameObjectWithTag("Hero").SendMessage(skillName);
        }
    }
    
    public void SkillCoolTimeEnd() {
        Debug.Log("SkillCoolTimeEnd");
        coolDownSprite.spriteName = skillName + "_normal";
    }
	// Use this for initialization
    private void Start() {
        coolDownSprite = GetComponent<UISprite>();
        
        // An empty coolTimeEndObjectName leaves no end target. Otherwise a TrapBuild child is
        // preferred over a tag search using that name.
        if(coolTimeEndObjectName.Length > 0) {
            Transform childObject = transform.FindChild("TrapBuild");

            if(childObject != null) {
                coolTimeEndTarget = childObject.gameObject;
            }
            else {
                coolTimeEndTarget = GameObject.FindGameObjectWithTag(coolTimeEndObjectName);
            }
        }

        hero = GameObject.FindGameObjectWithTag("Hero").GetComponent<CHero>();
    }
    
    // Update is called once per frame
    private void Update () {

		if(coolTime > 0.0f) {
            coolTime -= Time.deltaTime;
            
            // The fill runs from 1 down toward 0, so 1.5 seconds left out of 3 gives 0.5.
            float coolDown = coolTime / coolTimeMax;
            
            coolDownSprite.fillAmount = coolDown;
            
            // Below 0.1 seconds the timer snaps to zero, so the end message is sent once per
            // cooldown.
            if(coolTime < 0.1f) {
                coolTime = 0.0f;
                
                if(coolTimeEndTarget != null) {
                    if(!coolTimeEndTarget.activeSelf) {
                        coolTimeEndTarget.SetActive(true);
                    }
                    
                    coolTimeEndTarget.SendMessage("SkillCoolTimeEnd");
                }
                
            }
        }
        else {
            coolDownSprite.fillAmount = 100;
        }
	}
}
