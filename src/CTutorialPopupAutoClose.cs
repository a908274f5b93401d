/*
 * A tutorial popup that never hides the next button and instead closes itself once Next steps past
 * the last sprite.
 */
using UnityEngine;

public class CTutorialPopupAutoClose : CTutorialPopup
{
	public UI2DSprite Image;

	public override void Init(UIAtlas contentAtlas, GameObject complate_event_object, string popup_name)
	{
		touchManager = GameObject.Find("GameModules").GetComponent<CTouchManager>();
		touchManager.TouchLockOn();

		Time.timeScale = 0;
		content.atlas = contentAtlas;
		Receiver = complate_event_object;
		L_sprite = contentAtlas.spriteList;

		content.spriteName = L_sprite[0].name;
		content.width = L_sprite[0].width;
		content.height = L_sprite[0].height;
		popupName = popup_name;
	}

	public override void Next()
	{
		index++;
		// With 2 sprites, the second Next makes index 2, equal to Count, so Close runs before the
		// list is read at that index.
		if(index == L_sprite.Count)
		{
			Close();
			return;
		}
		content.spriteName = L_sprite[index].name;
		content.width = L_sprite[0].width;
		content.height = L_sprite[0].height;
	}
}
