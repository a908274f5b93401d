/*
 * Lets the hero place a trap by tapping the road. Each mouse press during a started game runs
 * SkillReady, which acts only while the TrapBuild child button is in its BUILD state. A hit on a
 * collider tagged RoadColliderArea under the pointer sends DropAttackItemBuildComplate to that
 * button; elsewhere a bad-selection marker flashes for 0.2 seconds. SkillShot stores the pointer's
 * world position in shotPos and picks a six-way facing for the animation. SkillComplate later
 * spawns the skill bullet aimed at shotPos, so SkillShot must run first.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

// 트랩 생성 스킬
public class CHeroSkill_TrapShot : CHeroSkill
{
	protected UnityEngine.Object badSelectPrefab;					// 잘못 선택시 생성
	public UnityEngine.Object dropAttackItemPrefab;					// 떨어지는 어택 아이템
	
	protected Vector3 shotPos;							// 타겟 좌표
	
	// Use this for initialization
	void Awake()
	{
		badSelectPrefab = Resources.Load(CCommonDefine.GetBadSelectPrefabPath());
	}
	
	// Use this for initialization
	void Start()
	{
	}
	
	// Update is called once per frame
	void Update()
	{
		if(Input.GetMouseButtonDown(0))
		{
			if(!CStageInfo.isGameStated)
			{
				return;
			}
			
			SkillReady();
		}
	}
	
	// 스킬 사용 준비 상태 
	public override void SkillReady()
	{
		// A paused game, with timeScale 0, ignores presses.
		if(Time.timeScale == 0) return;
		
		Transform buildButtonTransform = skillButton.transform.FindChild("TrapBuild");
		if(buildButtonTransform == null)
		{
			return;
		}
		
		CHeroSkillButton_TrapBuildButton buildButton = buildButtonTransform.GetComponent<CHeroSkillButton_TrapBuildButton>();
		if(buildButton == null || buildButton.state != CHeroSkillButton_TrapBuildButton.DROP_STATE.BUILD)
		{
			return;
		}
		
		Vector3 mousePos = Input.mousePosition;
		
		// A RaycastAll with a zero direction works as a point test, returning every 2D collider
		// under the pointer.
		RaycastHit2D[] hits = Physics2D.RaycastAll((Vector2)Camera.main.ScreenToWorldPoint(mousePos), Vector2.zero);
		
		bool isGetRoadCollider = false;
		
		foreach(RaycastHit2D hit in hits)
		{
			if(hit.collider != null && hit.collider.gameObject.tag == "RoadColliderArea")
			{
				isGetRoadCollider = true;
			}
		}
		
		if(isGetRoadCollider)
		{
			buildButtonTransform.SendMessage("DropAttackItemBuildComplate");
		}
		else
		{
			if(badSelectPrefab != null)
			{ 
				Vector3 mouseWorldPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                Vector3 badSelectPos = new Vector3(mouseWorldPos.x, mouseWorldPos.y, -5);

                GameObject badSelect = (GameObject)GameObject.Instantiate(badSelectPrefab, badSelectPos, Quaternion.identity);
				Destroy(badSelect, 0.2f);
			}
		}
	}
	
	public override IEnumerator SkillTimer()
	{
		yield return null;
		
	}
	
	// 스킬 사용 발사
	public override void SkillShot()
	{
		Vector3 mouseWorldPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		shotPos = new Vector3(mouseWorldPos.x, mouseWorldPos.y, -5);

		hero.lastShotDirectionName = CGameAngleUtils.ChooseAnimation6(hero.shotTransform.position, shotPos);
		
		SkillAnimation(hero.lastShotDirectionName);
	}
	
	// 스킬 사용 애니메이션 이벤트로 사용될수 있음.
	public override void SkillComplate()
	{
		GameObject bullet = (GameObject)GameObject.Instantiate(skillBulletPrefab, hero.shotTransform.position, Quaternion.identity);
		
		skillAttackInfo.targetMonsterPos = shotPos;
		skillAttackInfo.targetType = hero.attackInfo.targetType;
		
		bullet.SendMessage("InitBullet", skillAttackInfo);

		// Builds the hero callback from skillName, so a skillName of Skill2 calls the hero's
		// Skill2Complate.
		hero.SendMessage(skillName  + "Complate");
	}
}
