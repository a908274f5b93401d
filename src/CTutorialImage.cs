/*
 * Shows the sprites found in a tutorial Resources folder named by the popup, one per Next call,
 * while touch is locked and time is stopped. Close unlocks touch, restores time, sends
 * PopupTutorialComplete with the popup name to the receiver and destroys the object.
 */
using UnityEngine;

public class CTutorialImage : MonoBehaviour {
	
	public UI2DSprite content;
	public Object[] ImageList;

	protected GameObject Receiver;
	protected int index;
	protected CTouchManager touchManager;
	protected string popupName;

	void Awake(){
	}

	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void Init (GameObject complate_event_object, string popup_name) {
		Receiver = complate_event_object;
		popupName = popup_name;
		
		touchManager = GameObject.Find ("GameModules").GetComponent<CTouchManager> ();

		// Unlike the dialogue, this always takes the lock and Close always releases it.
		touchManager.TouchLockOn ();
		
		Time.timeScale = 0f;

		string path = "Stage/Sprites/UI/Commons/Tutorial/"+popup_name;
		// An empty folder gives an empty array, so the index 0 access below throws.
		ImageList = Resources.LoadAll<Sprite>(path);

		Debug.Log("path : "+path);

		content.sprite2D = ImageList[index] as Sprite;
		// The widget is resized to each sprite's pixel rect.
		content.width = (int)(ImageList[index] as Sprite).rect.width;
		content.height = (int)(ImageList[index] as Sprite).rect.height;
		Debug.Log (ImageList.Length);
	}

	public void Next () {
		index++;
		if(index == ImageList.Length) {
			Close ();
			return;
		}

		content.sprite2D = ImageList[index] as Sprite;
		content.width = (int)(ImageList[index] as Sprite).rect.width;
		content.height = (int)(ImageList[index] as Sprite).rect.height;
	}
	
	public void Close () {
		touchManager.TouchLockOff ();
		
		Time.timeScale = 1f;
		
		if(Receiver != null){
			Receiver.SendMessage ("PopupTutorialComplete", popupName );
		}
		
		Destroy (gameObject);
	}
}
