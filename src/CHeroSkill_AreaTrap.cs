using UnityEngine;
using System.Collections;

public class CHeroSkill_AreaTrap : CHeroSkill {
	protected Object badSelectPrefab;
	
	public Object dropAttackItemPrefab;
	
	// Use this for initialization
	void Awake () {
		badSelectPrefab = Resources.Load(CCommonDefine.GetBadSelectPrefabPath());
	}
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		// Every left click while the stage runs tries to place the trap; SkillReady filters out
		// clicks made while the button is not in BUILD.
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
		// A paused game (timeScale 0) ignores clicks.
		if (Time.timeScale == 0) {
			return;
		}

		Transform trap_build_button_transform = skillButton.transform.FindChild ("TrapBuild");

		if (trap_build_button_transform == null) {
			return;
		}

		CHeroSkillButton_TrapBuildButton trap_build_button = trap_build_button_transform.GetComponent<CHeroSkillButton_TrapBuildButton> ();

		if (trap_build_button == null || trap_build_button.state != CHeroSkillButton_TrapBuildButton.DROP_STATE.BUILD) {
			return;
		}
		
		bool on_road_collider_area = false;

		// A zero-direction RaycastAll returns every 2D collider under the cursor point, across all
		// layers.
		RaycastHit2D[] ray_check = Physics2D.RaycastAll (Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
		
		foreach (RaycastHit2D hit in ray_check) {
			if (hit.collider == null) {
				continue;
			}
			
			if (hit.collider.gameObject.tag == "RoadColliderArea") {
				on_road_collider_area = true;
			}
		}
		
		// Only the road tag is needed here; the hero variants also require the attack area.
		if (on_road_collider_area) {
			trap_build_button.SendMessage("DropAttackItemBuildComplate");
		}
		else{
			// Invalid spot: a marker appears for 0.2 s at z -5 and the button stays in BUILD.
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
		
		// Uses the current mouse position, so it is expected to run in the same frame as the
		// accepted click.
		Vector3 drop_touch_pos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		Vector3 drop_pos = new Vector3(drop_touch_pos.x, drop_touch_pos.y, -5);
		
		GameObject dropAttackItem = (GameObject)Instantiate(dropAttackItemPrefab, drop_pos, Quaternion.identity);
		
		/*
		 * 지면형 트랩에게는 NowUsingSkill 인스턴스를 넘겨준다.
		 */
		dropAttackItem.SendMessage ("InitTrap", skillAttackInfo);
	}
	
	public override void SkillComplate(){
		
	}

	public override void SkillAnimation(string direction_name){

	}
}
