/*
 * Trap build button subclass whose Start and ToggleBuildMode only pass through to the base class.
 */
using UnityEngine;

public class CHeroSkillButton_AniShotTrapBuildButton : CHeroSkillButton_TrapBuildButton {

	// Use this for initialization
	public CHeroSkillButton_AniShotTrapBuildButton () {
	}

	protected override void Start () {
		base.Start();	
	}
	
	public override void ToggleBuildMode() {
		base.ToggleBuildMode();
	}
}
