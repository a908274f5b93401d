/*
 * Shows a paged tutorial whose pages are the sprites of one atlas, pausing the game and locking
 * touch until Close. Init must run first: it locks touch, sets timeScale to 0, shows the first
 * sprite and hides the next button when there is only one page. Close undoes the pause and lock,
 * sends the popup name to the receiver if one was given, and destroys the popup.
 */
using System.Collections.Generic;
using UnityEngine;

public class CTutorialPopup : MonoBehaviour
{
	public UISprite content;
	public GameObject nextButton;
	protected GameObject Receiver;

	protected int index = 0;
	protected List<UISpriteData> L_sprite;

	protected CTouchManager touchManager;
	protected string popupName;

	// Use this for initialization
	void Awake()
	{
	}

	void Start()
	{
	}

	// Update is called once per frame
	void Update()
	{
	}

	public virtual void Init(UIAtlas contentAtlas, GameObject complate_event_object, string popup_name)
	{
		touchManager = GameObject.Find("GameModules").GetComponent<CTouchManager>();
		touchManager.TouchLockOn();

		Time.timeScale = 0;
		content.atlas = contentAtlas;
		Receiver = complate_event_object;
		L_sprite = contentAtlas.spriteList;
		if(L_sprite.Count == 1)
		{
			nextButton.SetActive(false);
		}
		Debug.Log("L_Sprite count : " + L_sprite.Count);

		content.spriteName = L_sprite[0].name;
		content.width = L_sprite[0].width;
		content.height = L_sprite[0].height;
		popupName = popup_name;
	}

	public virtual void Next()
	{
		index++;
		// With 3 sprites, the first Next gives index 1 and the button stays; the second gives
		// index 2 and hides it, since 2 + 1 == 3.
		if(index + 1 == L_sprite.Count)
		{
			nextButton.SetActive(false);
		}
		content.spriteName = L_sprite[index].name;
	}

	public void Close()
	{
		touchManager.TouchLockOff();
		Time.timeScale = 1;
		if(Receiver != null)
		{
			Receiver.SendMessage("PopupTutorialComplete", popupName);
		}
		Destroy(this.gameObject);
	}
}
