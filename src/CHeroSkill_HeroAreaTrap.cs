/*
 * Drops a trap where the player clicks while the skill's trap-build button is in build mode. A
 * left click in a started game runs SkillReady, which requires the click to hit both a road area
 * and the hero's attack area. A valid point notifies the button and ends the RedWood skill-2
 * tutorial step. An invalid point flashes the bad-selection marker for 0.2 seconds. SkillShot
 * spawns the trap and passes it skillAttackInfo.
 */
using UnityEngine;
using System.Collections;

public class CHeroSkill_HeroAreaTrap : CHeroSkill {
	protected Object badSelectPrefab;
	
	public Object trapPrefab;

	protected CTutorialManager tutorialManager;
	
	// Use this for initialization
	void Awake () {
		badSelectPrefab = Resources.Load(CCommonDefine.GetBadSelectPrefabPath());
	}
	// Use this for initialization
	void Start () {
		tutorialManager = GameObject.Find ("GameStageInfo").GetComponent<CTutorialManager> ();
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetMouseButtonDown (0)) {
			if(!CStageInfo.isGameStated) {
				return;
			}
			SkillReady();
		}
	}
	
	/*
	 * 몬스터 레이어만 검출하려면 layerMask를 사용하여 몬스터 레이어만 검출, 단 좌표가 필요하다.
	 * 즉 타워가 없는 경우에는 몬스터를 검출할 수 없으니, 모든 객체가 존재하는 레이어에 대한 검사가 다시 필요하다
	 */
	public override void SkillReady(){
		// Paused time, a missing skill button, a missing TrapBuild child or a button outside the
		// BUILD state each make the click do nothing.
		if (Time.timeScale == 0) {
			return;
		}
		
		if (skillButton == null) {
			return;
		}

		Transform trap_build_button_transform = skillButton.transform.FindChild ("TrapBuild");

		if (trap_build_button_transform == null) {
			return;
		}
		
		CHeroSkillButton_AreaTrapBuildButton trap_build_button = trap_build_button_transform.GetComponent<CHeroSkillButton_AreaTrapBuildButton> ();
		
		if (trap_build_button == null || trap_build_button.state != CHeroSkillButton_TrapBuildButton.DROP_STATE.BUILD) {
			return;
		}
		
		bool on_road_collider_area = false;
		bool on_hero_attack_collider_area = false;

		RaycastHit2D[] ray_check = Physics2D.RaycastAll (Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
		
		foreach (RaycastHit2D hit in ray_check) {
			if (hit.collider == null) {
				continue;
			}
			
			if (hit.collider.gameObject.tag == "RoadColliderArea") {
				on_road_collider_area = true;
			}
			
			if (hit.collider.gameObject.tag == "HeroAttackColliderArea") {
				on_hero_attack_collider_area = true;
			}
		}
		
		// Both tags must be under the click. A road area alone, or an attack area alone, is
		// rejected.
		if (on_road_collider_area && on_hero_attack_collider_area) {
			trap_build_button.SendMessage("DropAttackItemBuildComplate");

			tutorialManager.EndTutorialRedWoodSkill2();
		}
		else{
			if(badSelectPrefab != null) {
				Vector3 bad_pos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
				Vector3 new_bad_pos = new Vector3(bad_pos.x, bad_pos.y, -5);
				GameObject bad_obj = (GameObject)Instantiate(badSelectPrefab, new_bad_pos, Quaternion.identity);
				Destroy(bad_obj, 0.2f);
			}
		}	
	}
	
	public override IEnumerator SkillTimer(){
		yield return null;
	}
	
	public override void SkillShot(){
		
		// SkillShot reads the current mouse position rather than a stored one, and places the trap
		// at z -5.
		Vector3 drop_touch_pos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		Vector3 drop_pos = new Vector3(drop_touch_pos.x, drop_touch_pos.y, -5);
		
		GameObject dropAttackItem = (GameObject)Instantiate(trapPrefab, drop_pos, Quaternion.identity);

		dropAttackItem.SendMessage ("InitTrap", skillAttackInfo);
	}
	
	/// <summary>
	/// This method is empty, so this class never sends the completion message to the hero itself.
	/// </summary>
	public override void SkillComplate(){

	}

	public override void SkillAnimation(string direction_name){

	}
}
