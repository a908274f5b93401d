/*
 * A two-step sell button. The first touch enters confirm through SetConfirm and plays the confirm
 * sound. The second touch plays the sell sound and sends TreePeopleSell to the root menu.
 */
using UnityEngine;

public class CTreePeopleSellMenuItem : CMenuItem
{
	public AudioClip sellAudioClip;

	// Use this for initialization
	protected override void Start ()
	{
		base.Start ();
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
	
	void OnMouseUpAsButton ()
	{
		MenuItemTouch ();
	}
	
	
	protected void MenuItemTouch ()
	{
		if (isConfirm) 
		{
			// Confirm is cleared before the root menu destroys itself and removes the tree-people.
			isConfirm = false;
			CGameSound.PalyEffectSound(sellAudioClip, this.transform.position, 1.0f );
			this.transform.root.SendMessage("TreePeopleSell");

		}
		else
		{
			bool ret = SetConfirm();
			if (ret == true) 
			{
				CGameSound.PalyEffectSound(confirmAudioClip, this.transform.position, 1.0f );
			}
			
		}
	}

}
