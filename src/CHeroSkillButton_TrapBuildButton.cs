using UnityEngine;

/// <summary>
/// Skill button that cycles NONE -&gt; BUILD (cancel sprite, drop area shown) -&gt; NONE, and ends
/// in DROP once a trap has been placed.
/// </summary>
public class CHeroSkillButton_TrapBuildButton : MonoBehaviour {
	public DROP_STATE state;
	protected UISprite sprite;

	protected GameObject gameModules;

	protected CTouchManager touchManager;
	protected GameObject heroObject;
	public string skillName;

	public enum DROP_STATE{
		NONE,
		BUILD,
		DROP,
	}

	protected GameObject gameStageInfo;
	protected CTutorialManager tutorialManager;

	// Use this for initialization
	protected virtual void Start () {
		sprite = GetComponent<UISprite> ();

		gameModules = GameObject.Find ("GameModules");
		gameStageInfo = GameObject.Find ("GameStageInfo");
		tutorialManager = gameStageInfo.GetComponent<CTutorialManager> ();

		touchManager = gameModules.GetComponent<CTouchManager> ();
		heroObject = GameObject.FindGameObjectWithTag ("Hero");
	}

	public virtual void ShowAttackColliderArea(){
		gameModules.SendMessage ("NotificationCancelAll");
	}

	/*
	 * 트랩빌드버튼을 누를 때 실행되는 메서드
	 * 필살기의 트랩빌드 (영웅의 범위스킬 획득 이전의 필살기)들이 실행시키며
	 * 다른 트랩빌드버튼이 드롭 모드라면 다른 트랩빌드 버튼을 기본 버튼으로 변경시키며, 나머지
	 * 필살기의 트랩빌드 버튼이 드롭 모드가 아니라면, 드롭모드로 변환시킨다.
	 * 
	 * 드롭타입이 BUILD라면, 취소 버튼으로 변경되며, 드롭영역 표시
	 * 드롭타입이 DROP라면, 취소
	 * 드롭타입이 NONE이라면, 기본 상태
	 */ 
	public virtual void ToggleBuildMode(){
		// Entering BUILD first returns any other area trap button still in BUILD to NONE, so only
		// one button holds the touch lock at a time.
		if (state == DROP_STATE.NONE) {
			CHeroSkillButton_AreaTrapBuildButton[] trap_buttons;
			trap_buttons = GameObject.Find ("Anchor-SkillButtons").GetComponentsInChildren<CHeroSkillButton_AreaTrapBuildButton>();

			foreach(CHeroSkillButton_AreaTrapBuildButton trap_build_button in trap_buttons) {
				// The loop matches on skillName, not on reference, so this button is skipped even
				// though it is also found as a child.
				if (trap_build_button.skillName == skillName) {
					continue;
				}
				
				if(trap_build_button.state == DROP_STATE.BUILD) {
					trap_build_button.sprite.spriteName = trap_build_button.skillName + "_normal";
					trap_build_button.state = DROP_STATE.NONE; 
					touchManager.TouchLockOff();

					gameModules.SendMessage("NotificationCancelAll");
				}
			}

			sprite.spriteName = skillName + "_cancel";
			state = DROP_STATE.BUILD;
			// Touch is locked while placing so the same tap is not taken as a normal battle touch.
			touchManager.TouchLockOn();
			heroObject.SendMessage("ShowAttackColliderArea");
		} else if(state == DROP_STATE.BUILD) {
			tutorialManager.CancelTutorialRedWoodSkill2();

			sprite.spriteName = skillName + "_normal";
			state = DROP_STATE.NONE; 
			touchManager.TouchLockOff();

			gameModules.SendMessage("NotificationCancelAll");
		} else if(state == DROP_STATE.DROP) {
			sprite.spriteName = skillName + "_normal";
			state = DROP_STATE.NONE; 
			touchManager.TouchLockOff();

			gameModules.SendMessage("NotificationCancelAll");
		}
	}

	/*
	 * 트랩의 드롭이 완료되면 더 이상 드롭할 수 없기에
	 * 트랩빌드버튼을 비활성화 시키고, 드롭으로 변경한 다음 드롭시킨다.
	 */
	public void DropAttackItemBuildComplate(){
		// The lock is released and notifications cancelled before the DROP check, so a repeated
		// call still unlocks touch.
		touchManager.TouchLockOff();
		gameModules.SendMessage("NotificationCancelAll");

		if (state == DROP_STATE.DROP) {
			return;
		}

		state = DROP_STATE.DROP;
		// Hidden here so it can't be pressed again until the cooldown calls SkillCoolTimeEnd.
		gameObject.SetActive(false);

		transform.parent.SendMessage("UseSkill");
	}

	void Update () {
	}

	/*
	 * 스킬의 쿨타임이 끝나면 실행되어 빌드 모드를 전환한다.
	 */
	public void SkillCoolTimeEnd(){
		// Reached from DROP, so this toggle returns the button to NONE, not to BUILD.
		ToggleBuildMode();
	}
}
