/*
 * A click on this position ends the move-hero tutorial step, cancels all notifications, and then
 * sends MoveHero with this position's id to the object tagged Hero.
 */
using UnityEngine;

public class CHeroPosition : CPosition {

	protected CStageInfo stageInfo;
	protected CTutorialManager tutorialManager;
	
	protected override void Awake() {
		base.Awake();
	}
	
	// Use this for initialization
	private void Start () {
		this.stageInfo = GameObject.Find("GameStageInfo").GetComponent<CStageInfo>();
		this.tutorialManager = this.stageInfo.GetComponent<CTutorialManager>();
	}
	
	// Update is called once per frame
	private void Update () {
	
	}
	
	private void OnMouseUpAsButton() {
		tutorialManager.EndTutorialMoveHero();
		cancelNotification.NotificationCancelAll();
		GameObject.FindGameObjectWithTag("Hero").SendMessage("MoveHero", positionId);
	}
}
