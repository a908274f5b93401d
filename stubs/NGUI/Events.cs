// Stand-in for NGUI's buttons, event delegates and tweens. A tap sends OnPress(true), OnPress(false) and
// OnClick to the object (as NGUI's camera does); UIButton runs its onClick delegates, UIButtonMessage
// sends its function to its target on its trigger.
// A tween jumps to its end value on its next Update and then runs its onFinished delegates.
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class EventDelegate
{
	public MonoBehaviour target;
	public string methodName;

	public EventDelegate() { }
	public EventDelegate(MonoBehaviour target, string methodName) { this.target = target; this.methodName = methodName; }

	public void Execute()
	{
		// Sends methodName through SendMessage to every component on the target's object, unlike
		// NGUI, which calls the method on the target component alone.
		if (target != null && !string.IsNullOrEmpty(methodName)) target.gameObject.SendMessage(methodName, SendMessageOptions.DontRequireReceiver);
	}

	public static void Execute(List<EventDelegate> list)
	{
		if (list == null) return;
		foreach (EventDelegate d in list.ToArray()) d.Execute();
	}
}

public class UIButton : MonoBehaviour
{
	public List<EventDelegate> onClick = new List<EventDelegate>();
	public string normalSprite = "";

	void OnClick()
	{
		EventDelegate.Execute(onClick);
	}
}

public class UIButtonMessage : MonoBehaviour
{
	public enum Trigger { OnClick, OnPress }

	public GameObject target;
	public string functionName;
	public Trigger trigger = Trigger.OnClick;

	void OnClick() { if (trigger == Trigger.OnClick) Send(); }
	void OnPress(bool isPressed) { if (isPressed && trigger == Trigger.OnPress) Send(); }

	void Send()
	{
		GameObject go = target != null ? target : gameObject;
		if (string.IsNullOrEmpty(functionName)) return;
		go.SendMessage(functionName, gameObject, SendMessageOptions.DontRequireReceiver);
	}
}

namespace AnimationOrTween
{
	public enum Direction { Reverse = -1, Toggle = 0, Forward = 1 }
	public enum DisableCondition { DisableAfterReverse = -1, DoNotDisable = 0, DisableAfterForward = 1 }
}

public abstract class UITweener : MonoBehaviour
{
	public List<EventDelegate> onFinished = new List<EventDelegate>();
	public float duration = 1f;
	public float delay;
	public GameObject eventReceiver;	// the older NGUI finish call: SendMessage(callWhenFinished, tween) to eventReceiver
	public string callWhenFinished;
	[NonSerialized] public bool forward = true;

	protected abstract void Apply(bool atEnd);

	public void Play() { Play(true); }
	public void Play(bool forward)
	{
		this.forward = forward;
		enabled = true;
	}
	public void PlayForward() { Play(true); }
	public void PlayReverse() { Play(false); }

	/// <summary>
	/// Ignores duration and delay: the tween reaches its end value in one frame, where NGUI
	/// animates it over duration after delay.
	/// </summary>
	void Update() { Finish(); }

	internal void Finish()
	{
		Apply(forward);
		enabled = false;
		EventDelegate.Execute(onFinished);
		if (eventReceiver != null && !string.IsNullOrEmpty(callWhenFinished)) eventReceiver.SendMessage(callWhenFinished, this, SendMessageOptions.DontRequireReceiver);
	}
}

public class TweenAlpha : UITweener
{
	public float from = 1f;
	public float to = 1f;
	protected override void Apply(bool atEnd)
	{
		float value = atEnd ? to : from;
		foreach (UIRect r in GetComponents<UIRect>()) r.alpha = value;
	}
}

public class TweenPosition : UITweener
{
	public Vector3 from;
	public Vector3 to;
	protected override void Apply(bool atEnd) { transform.localPosition = atEnd ? to : from; }
}

public class TweenScale : UITweener
{
	public Vector3 from = Vector3.one;
	public Vector3 to = Vector3.one;
	protected override void Apply(bool atEnd) { transform.localScale = atEnd ? to : from; }
}

public class UIPlayTween : MonoBehaviour
{
	public GameObject tweenTarget;
	public AnimationOrTween.Direction playDirection = AnimationOrTween.Direction.Forward;
	public AnimationOrTween.DisableCondition disableWhenFinished = AnimationOrTween.DisableCondition.DoNotDisable;

	/// <summary>Plays the target's tweens in playDirection (reversed when forward is false).</summary>
	public void Play(bool forward)
	{
		GameObject go = tweenTarget != null ? tweenTarget : gameObject;
		bool playForward = forward == (playDirection != AnimationOrTween.Direction.Reverse);
		UITweener[] tweens = go.GetComponents<UITweener>();
		bool disable = (int)disableWhenFinished == (playForward ? 1 : -1);
		foreach (UITweener tw in tweens)
		{
			tw.Play(playForward);
			if (disable) tw.Finish();
		}
		if (disable) go.SetActive(false);
	}
}
