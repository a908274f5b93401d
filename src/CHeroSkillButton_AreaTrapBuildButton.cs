/*
 * When asked to show the attack area, this trap build button first readies the RedWood skill2
 * tutorial step and then has the hero object show its area.
 */
using UnityEngine;

public class CHeroSkillButton_AreaTrapBuildButton : CHeroSkillButton_TrapBuildButton {

	// Use this for initialization
	public CHeroSkillButton_AreaTrapBuildButton () {
	}
	
	protected override void Start () {
		base.Start();

		this.tutorialManager = GameObject.Find("GameStageInfo").GetComponent<CTutorialManager>();
	}

	public override void ShowAttackColliderArea() {
		tutorialManager.ReadyTutorialRedWoodSkill2();
		heroObject.SendMessage("ShowAttackColliderArea");
	}
}
