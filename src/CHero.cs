/*
 * Player hero unit. It uses the base ally animation logic while shotAniType is BASE, and its own
 * trigger-driven "Trans" animations otherwise. Start builds the attack collider from the stage
 * hero's base attack info, loads a move effect, and sends the background sprite size, raised to at
 * least 1280x720, to the main camera. MoveHero cancels pending notifications, moves the hero to a
 * position, rebuilds its collider and spawns the move effect. The skill methods are empty virtual
 * hooks for subclasses.
 */
using UnityEngine;

public class CHero : CAlly, ICancelable {

	/// <summary>
	/// This class tests only BASE and TRANS. The skill values follow the same non-BASE paths as
	/// TRANS in WaitAnimationPlay and ShotAnimation, but CheckAnimation skips them.
	/// </summary>
	public enum SHOT_ANI_TYPE {

		BASE = 0,
		TRANS,
		SKILL1,
		SKILL2,
		SKILL3
	}

	public CHeroPosition heroPosition;
	public AudioClip moveAudioClip;

	public SHOT_ANI_TYPE shotAniType;

	protected Object moveEffectPrefab;
	protected CTutorialManager tutorialManager;
	protected IHeroSkill skill1;
	protected IHeroSkill skill2;
    
	protected CPositionFactory positionFactory;
	protected GameObject gameStageInfo;
	protected CStageInfo stageInfo;
	
	public bool isHeroZoneSkillUse;

	protected override void Awake() {
		base.Awake();
	}
	
	// Use this for initialization
	protected override void Start () {

		base.Start();
		// The collider area must exist before the SendMessage below sets its size from attackInfo.
		this.CreateAttackColliderArea();
		this.positionId = "hero-1";
		gameStageInfo = GameObject.Find("GameStageInfo");
		stageInfo = gameStageInfo.GetComponent<CStageInfo>();

		tutorialManager = gameStageInfo.GetComponent<CTutorialManager>();
		
		attackInfo = new CAttackInfo(stageInfo.stageHeroInfo.baseAttackInfo);

		attackColliderArea.SendMessage("SetAttackColliderArea", attackInfo.colliderArea);
		
		positionFactory = gameModules.GetComponent<CPositionFactory>();
		moveEffectPrefab = Resources.Load(CCommonDefine.GetHeroMoveEffectPrefabPath(unitName));

		float height = 0;
		float width = 0;
		GameObject background = GameObject.FindGameObjectWithTag("Background");

		Transform childSprite = background.transform.FindChild("Sprite");
		height = childSprite.GetComponent<SpriteRenderer>().sprite.rect.height;
		width = childSprite.GetComponent<SpriteRenderer>().sprite.rect.width;

		Debug.Log("height : " + height.ToString());
		// Sizes below 720 high or 1280 wide are raised to those minimums, so a 1024x600 sprite is
		// reported as 1280x720.
		if(height <= 720.0f) {
			height = 720.0f;
		}

		if(width <= 1280.0f) {
			width = 1280.0f;
		}

		Camera.main.gameObject.SendMessage("SetBackgroundHeight", height);
		Camera.main.gameObject.SendMessage("SetBackgroundWidth", width);
	}
	
	// Update is called once per frame
	protected override void Update () {
		base.Update();
	}

	public override void OnCancel() {
		base.OnCancel();
	}

	public override void WaitAnimationPlay(AnimatorStateInfo ani_state_info) {

		if(shotAniType == SHOT_ANI_TYPE.BASE) {
			base.WaitAnimationPlay(ani_state_info);
		}
		else {
			// Left and LeftDown use Basic_Trans facing left, and LeftUp uses BBasic_Trans. Right
			// and RightDown use Basic_Trans facing right, and every other direction name faces
			// right with BBasic_Trans.
			if(lastShotDirectionName == "Left" || lastShotDirectionName == "LeftDown") {

				// The trigger is set only when that state is not already playing, so repeated
				// calls do not queue it again.
				if(!ani_state_info.IsName("Basic_Trans")) {
					animator.SetTrigger("Basic_Trans");
				}

				CCommonUtil.LeftFlip(transform);
			}
			else if(lastShotDirectionName == "Right" || lastShotDirectionName == "RightDown") {

				if(!ani_state_info.IsName("Basic_Trans")) {
					animator.SetTrigger("Basic_Trans");
				}

				CCommonUtil.RightFlip(transform);
			}
			else if(lastShotDirectionName == "LeftUp") {

				if(!ani_state_info.IsName("BBasic_Trans")) {
					animator.SetTrigger("BBasic_Trans");
				}

				CCommonUtil.LeftFlip(transform);
			}
			else {
				
				if(!ani_state_info.IsName("BBasic_Trans")) {
					animator.SetTrigger("BBasic_Trans");
				}
				
				CCommonUtil.RightFlip(transform);
			}
		}
	}

	public override void CheckAnimation() {

		if(shotAniType == SHOT_ANI_TYPE.BASE || shotAniType == SHOT_ANI_TYPE.TRANS) {
			base.CheckAnimation();
		}
	}
	
	public override void ShotAnimation(string direction_name) {

		if(shotAniType == SHOT_ANI_TYPE.BASE) {
			base.ShotAnimation(direction_name);
			return;
		}

		// Up shots draw the effect behind the hero sprite, and side and down shots draw it in
		// front. Any other name keeps the current order and plays no trigger.
		if(direction_name == "RightUp" || direction_name == "LeftUp") {
			shotEffectSpriteRenderer.sortingOrder = sprite.sortingOrder - 1;
		}
		else if(direction_name == "Right" || direction_name == "Left" || direction_name == "RightDown" || direction_name == "LeftDown") {
			shotEffectSpriteRenderer.sortingOrder = sprite.sortingOrder + 1;
		}

		AnimatorStateInfo info = animator.GetCurrentAnimatorStateInfo(0);		
		if(direction_name == "RightUp") {
			if(!info.IsName("BShot_Trans")) {
				animator.SetTrigger("BShot_Trans");
			}
			
			CCommonUtil.RightFlip(transform);
		}
		else if(direction_name == "LeftUp") {
			if(!info.IsName("BShot_Trans")) {
				animator.SetTrigger("BShot_Trans");
			}
			
			CCommonUtil.LeftFlip(transform);
		}
		else if(direction_name == "Right") {
			if(!info.IsName("HShot_Trans")) {
				animator.SetTrigger("HShot_Trans");
			}
			
			CCommonUtil.RightFlip(transform);
		}
		else if(direction_name == "Left") {
			if(!info.IsName("HShot_Trans")) {
				animator.SetTrigger("HShot_Trans");
			}
			
			CCommonUtil.LeftFlip(transform);
		}
		else if(direction_name == "RightDown") {
			if(!info.IsName("Shot_Trans")) {
				animator.SetTrigger("Shot_Trans");
			}
			
			CCommonUtil.RightFlip(transform);
		}
		else if(direction_name == "LeftDown") {
			if(!info.IsName("Shot_Trans")) {
				animator.SetTrigger("Shot_Trans");
			}
			
			CCommonUtil.LeftFlip(transform);
		}
	}
	
	public override void CreateAttackColliderArea() {
		base.CreateAttackColliderArea();
		attackColliderArea.gameObject.tag = "HeroAttackColliderArea";
	}

	public void MoveHero(string position_id) {
		// TRANS is kept, and any other type, including a skill type, resets to BASE before the
		// wait animation is chosen.
		if(shotAniType == SHOT_ANI_TYPE.TRANS) {
			shotAniType = SHOT_ANI_TYPE.TRANS;
		}
		else {
			shotAniType = SHOT_ANI_TYPE.BASE;
		}

		AnimatorStateInfo ani_state_info = animator.GetCurrentAnimatorStateInfo(0);
		WaitAnimationPlay(ani_state_info);
		
		CGameSound.PalyEffectSound(moveAudioClip, transform.position, 1.0f);
		
		gameModules.SendMessage("NotificationCancelAll");
		
		GameObject hero_position_object = positionFactory.GetHeroPosition(position_id);
		// The hero takes the world position of the target position object.
		Vector3 position_new = new Vector3(hero_position_object.transform.position.x, hero_position_object.transform.position.y, hero_position_object.transform.position.z);
		transform.position = position_new;
		
		positionId = position_id;
		
		// The collider area is rebuilt at the new spot and then sized from attackInfo.
		this.CreateAttackColliderArea();
		attackColliderArea.SendMessage("SetAttackColliderArea", attackInfo.colliderArea);
		
		Instantiate(moveEffectPrefab, transform.position, Quaternion.identity);
	}
	
	private void OnMouseUpAsButton() {
		ShowAttackColliderArea();
	}

	public virtual void ShowAttackColliderArea() {
		gameModules.SendMessage("NotificationCancelAll");
		
		// Any existing area display is removed before a new one is started.
		if(attackArea != null) {
			Destroy(attackArea);
		}

		// The coroutine is started by name and receives the attack collider area value.
		StartCoroutine("ShowAttackArea", attackInfo.colliderArea);
	}

	public virtual void CreateSkillButtons() {
	}

	public virtual void Skill1() {
	}

	public virtual void Skill2() {
	}
	
	public virtual void Skill1AnimationShot() {
	}

	public virtual void Skill2AnimationShot() {
	}

	public virtual void Skill1Complate() {
	}

	public virtual void Skill2Complate() {
	}
}
