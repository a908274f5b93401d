/*
 * Controls the message list panel: closing plays its tween in reverse and returns to the world
 * map, and deleting an entry re-lays out the grid.
 */
using UnityEngine;

public class CMessageListMgr : MonoBehaviour {
	public GameObject messageList;
	public UIGrid grid;

	void Start () {
		
	}

	void Update () {
	
	}
	
	// 뒤로가기
	public void closeMessageList() {
		UIPlayTween uiPlaytween = gameObject.AddComponent< UIPlayTween >();
		uiPlaytween.tweenTarget = gameObject;
		uiPlaytween.playDirection = AnimationOrTween.Direction.Reverse;
		uiPlaytween.disableWhenFinished = AnimationOrTween.DisableCondition.DisableAfterReverse;
		uiPlaytween.Play(true);
		// The 2 s delay leaves time for the reverse tween to play before the panel is removed.
		Destroy(gameObject, 2f);
		GameObject.Find("View Mgr").SendMessage("ViewWorldMap");
	}

	public void deleteMessage(GameObject message) {
		Destroy (message);
		// Destroy takes effect at the end of the frame, so the reposition waits 0.1 s until the
		// entry is gone.
		Invoke("completeDeleteMessage", .1f);
	}

	void completeDeleteMessage() {
		grid.Reposition ();
	}
}
