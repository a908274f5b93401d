/*
 * Ally unit at the hero-1 position that attacks with a copy of the stage hero's skill1 attack
 * info. It passes the wait, check and shot animation calls to the base class only while
 * shotAniType is BASE; for any other shot type those calls do nothing. Its attack collider area
 * carries its own tag.
 */
using UnityEngine;

public class CGhost : CAlly {
	
	public enum SHOT_ANI_TYPE {
		BASE = 0,
			SKILL1 = 1,
			SKILL2 = 2,
			SKILL3 = 3
	}
	protected CPositionFactory positionFactory;
	protected CHeroPosition heroPosition;
	
	protected GameObject gameStageInfo;
	protected CStageInfo stageInfo;
	
	public AudioClip moveAudioClip;

	public SHOT_ANI_TYPE shotAniType;

	public bool isHeroZoneSkillUse;
	
	protected override void Awake() {
		base.Awake();
		
		this.positionId = "hero-1";
	}
	
	// Use this for initialization
	protected override void Start () {

		base.Start();
		
		this.CreateAttackColliderArea();
		
		gameStageInfo = GameObject.Find("GameStageInfo");
		stageInfo = gameStageInfo.GetComponent<CStageInfo>();
		
		// The collider area was created just above, so this copy's colliderArea can be sent to it.
		attackInfo = new CAttackInfo(stageInfo.stageHeroInfo.skill1AttackInfo);
		
		positionFactory = gameModules.GetComponent<CPositionFactory>();
		
		attackColliderArea.SendMessage("SetAttackColliderArea", attackInfo.colliderArea);
	}
	
	// Update is called once per frame
	protected override void Update () {
		base.Update();
	}

	public override void WaitAnimationPlay(AnimatorStateInfo ani_state_info) {
		if(shotAniType == SHOT_ANI_TYPE.BASE) {
			base.WaitAnimationPlay(ani_state_info);
		}
	}
	
	public override void CheckAnimation() {
		if(shotAniType == SHOT_ANI_TYPE.BASE) {
			base.CheckAnimation();
		}
	}
	
	public override void ShotAnimation(string direction_name) {
		if(shotAniType == SHOT_ANI_TYPE.BASE) {
			base.ShotAnimation(direction_name);
		}
	}
	
	public override void CreateAttackColliderArea() {
		base.CreateAttackColliderArea();
		attackColliderArea.gameObject.tag = "GhostAttackColliderArea";
	}
}
