/*
 * Places a totem where the player clicks while the skill's trap-build button is in build mode.
 * Each frame, a left click in a started game runs SkillReady. SkillReady accepts the point only if
 * it lies on both a road area and the hero's attack area; it then stores the point as
 * totemPosition and notifies the button. Otherwise a short-lived bad-selection marker appears.
 * SkillShot spawns the totem at the stored point and finishes the skill.
 */
using UnityEngine;
using System.Collections;

public class CHeroSkill_HeroAreaTotem : CHeroSkill {
	protected Object badSelectPrefab;
	
	public Object totemPrefab;

	protected Vector3 totemPosition;

	public bool isDropAnimation;
	
	// Use this for initialization
	void Awake () {
		badSelectPrefab = Resources.Load(CCommonDefine.GetBadSelectPrefabPath());
		// The totem prefab path depends on both the hero's unitName and this skill's skillName.
		string totemPrefabPath = CCommonDefine.GetHeroTotemPrefabPath (hero.unitName, skillName);
		totemPrefab = Resources.Load (totemPrefabPath);
	}
	// Use this for initialization
	void Start () {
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
		// While the game is paused with a timeScale of 0, clicks are ignored.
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
		
		// Clicks count only while the button is in the BUILD state. In NONE or DROP they are
		// ignored.
		if (trap_build_button == null || trap_build_button.state != CHeroSkillButton_TrapBuildButton.DROP_STATE.BUILD) {
			return;
		}
		
		bool on_road_collider_area = false;
		bool on_hero_attack_collider_area = false;


		// A zero-direction ray returns every 2D collider under the click point, so all overlapping
		// areas are seen.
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
		
		if (on_road_collider_area && on_hero_attack_collider_area) {
			Vector3 tmpTotemPosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			// The point is stored at z -5 before the button is notified, because SkillShot places
			// the totem there.
			totemPosition = new Vector3(tmpTotemPosition.x, tmpTotemPosition.y, -5);

			trap_build_button.SendMessage("DropAttackItemBuildComplate");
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
		Debug.Log (skillName + " 의 해당하는 토템을 설치함.");

		GameObject dropAttackItem = (GameObject)Instantiate(totemPrefab, totemPosition, Quaternion.identity);

		dropAttackItem.SendMessage ("InitTotemAttackInfo", skillAttackInfo);
		
		// The cast animation plays only when isDropAnimation is set. The skill completes either
		// way.
		if (isDropAnimation) {
			SkillAnimation (hero.lastShotDirectionName);
		}

		SkillComplate ();
	}
	
	public override void SkillComplate(){
		hero.SendMessage (skillName + "Complate");
	}
	
	public override void SkillAnimation(string direction_name){
		Debug.Log ("Skill Animation??");
		base.SkillAnimation (direction_name);
	}
}
