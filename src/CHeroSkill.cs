/*
 * Base component for a hero skill. InitSkill copies the skill's attack info and creates its button
 * under Anchor-SkillButtons, tagged with the skill name. SkillAnimation turns the hero toward a
 * shot direction and sets a skill-specific animator trigger. The ready, timer, shot and completion
 * methods are empty virtual hooks for subclasses.
 */
using UnityEngine;
using System.Collections;

public class CHeroSkill : MonoBehaviour, IHeroSkill {

	public string skillName;
	public string skillAnimationName;
	public CHero hero;

	protected CAttackInfo skillAttackInfo;
	protected CAttackInfo subSkillAttackInfo;	
	
	public Object skillButtonPrefab;
	protected GameObject skillButton;

	public Object skillBulletPrefab;
	protected GameObject skillBullet;	

	public Object skillUseEffectPrefab;
	protected GameObject skillUseEffect;
    
    public AudioClip skillAudioClip;
	
	protected CStageInfo stageInfo;

	// Use this for initialization
	void Start () {    
    }
    
	// Update is called once per frame
	void Update () {
	
	}

	public virtual void InitSkill(CAttackInfo skill_attack_info, Vector3 skill_button_position) {

		stageInfo = GameObject.Find("GameStageInfo").GetComponent<CStageInfo>();

		skillAttackInfo = new CAttackInfo(skill_attack_info);		
        
        skillButton = (GameObject)Instantiate(skillButtonPrefab, Vector3.zero, Quaternion.identity);
		// The tag is the skill name followed by Button, so a skillName of Skill1 gives
		// Skill1Button.
		skillButton.tag = skillName + "Button";
		// The parent is set before localScale and localPosition, so both are applied relative to
		// the anchor.
		skillButton.transform.parent = GameObject.Find ("Anchor-SkillButtons").transform;
		skillButton.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
        skillButton.transform.localPosition = skill_button_position;
	}
	
	public virtual void SkillReady() {
	}
    
    public virtual IEnumerator SkillTimer() {
        yield return null;
    }

	public virtual void SkillShot() {
	}
    
    public virtual void SkillComplate() {
	}

	public virtual void SkillAnimation(string direction_name) {

		Debug.Log("skill animation direction name : " + direction_name);
		string ani_trans_name = string.Empty;
		
		AnimatorStateInfo info = hero.animator.GetCurrentAnimatorStateInfo(0);
		// The trigger name is a direction prefix plus skillName: SBShot_ for up, SHShot_ for
		// sideways and SShot_ for down. For example, RightDown with Skill1 gives SShot_Skill1.
		if(direction_name == "RightUp") {
			ani_trans_name = "SBShot_" + skillName;
			CCommonUtil.RightFlip(hero.transform);
		}
		else if(direction_name == "LeftUp") {
			ani_trans_name = "SBShot_" + skillName;
			CCommonUtil.LeftFlip(hero.transform);
		}
		else if(direction_name == "Right") {
			ani_trans_name = "SHShot_" + skillName;
			CCommonUtil.RightFlip(hero.transform);
		}
		else if(direction_name == "Left") {
			ani_trans_name = "SHShot_" + skillName;
			CCommonUtil.LeftFlip(hero.transform);
		}		
		else if(direction_name == "RightDown") {
			ani_trans_name = "SShot_" + skillName;
			CCommonUtil.RightFlip(hero.transform);
		}
		else if(direction_name == "LeftDown") {
			ani_trans_name = "SShot_" + skillName;
			CCommonUtil.LeftFlip(hero.transform);
		}
		
		// A direction name outside the six handled above flips nothing. The trigger is set only
		// when that state is not already playing.
		if(!info.IsName(ani_trans_name)) {
			hero.animator.SetTrigger(ani_trans_name);
		}
	}
}
