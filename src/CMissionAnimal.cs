/*
 * Mission animal that counts a single tap: the first click raises the mission touch count, plays
 * the Touch animation and removes the object after half a second.
 */
using UnityEngine;

public class CMissionAnimal : MonoBehaviour
{
	protected bool isTouch;
	protected CMissionInfo missionInfo;
	protected Animator anim;									// 메뉴 애드 애니메이션
	
	// Use this for initialization
	void Start()
	{
		anim = GetComponentInChildren<Animator>();
		missionInfo = GameObject.Find("GameDatas").GetComponent<CMissionInfo>();
	}
	
	// Update is called once per frame
	void Update()
	{
		
	}

	void OnMouseUpAsButton()
	{
		// Later clicks are ignored, so one animal is counted only once.
		if(isTouch) return;
		
		isTouch = true;
		
		missionInfo.SendMessage("IncrementMissionAnimalTouchCount");
		anim.SetTrigger("Touch");
		
		DoDestroy();
	}
	
	public void DoDestroy()
	{
		if(isTouch)
		{
			Destroy(gameObject, 0.5f);
		}
		else
		{
			Destroy(gameObject);
		}
	}
}
