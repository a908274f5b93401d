/*
 * Runs the after-stage scene where the player taps four soil patches to grow a tree, then shows a
 * short ending. Start fills the tree name and date labels and puts a bouncing arrow prefab over
 * each patch. Each clickSoliN plays that patch's tweens, hides its arrow and light, and plays a
 * click sound. Each finishSoliN sets its patch's flag and calls finishCheck, which runs the ending
 * once all four flags are set. The ending swaps the tree sprites, spawns hearts one after another
 * by Invoke, and the last heart shows the epilogue control that leads to openEpilogue.
 */
using UnityEngine;

public class CStageAfterMgr : MonoBehaviour
{
		public GameObject PlantObject;
		public GameObject soil1;
		public GameObject soil2;
		public GameObject soil3;
		public GameObject soil4;
		public GameObject openEpilogueObject;
	  /// <summary>
	  /// One arrow per soil patch, created in Start and parented under that patch; clickSoliN hides
	  /// the matching one.
	  /// </summary>
	  protected GameObject arrow1;
		protected GameObject arrow2;
		protected GameObject arrow3;
		protected GameObject arrow4;
		public GameObject babyTree;
		public GameObject endbabyTree;
		public UILabel treeNameLabel;
		public UILabel dateLabel;

		/// <summary>
		/// Set by finishSoliN; once set, that patch's click sound no longer plays, and finishCheck
		/// needs all four to run the ending.
		/// </summary>
		protected bool endSoli1;
		protected bool endSoli2;
		protected bool endSoli3;
		protected bool endSoli4;
		/// <summary>
		/// Latches after the first ending so a repeated finishSoliN call cannot run it twice.
		/// </summary>
		protected bool isFinished;

		public UILabel bubbleSpeechLabel;
		public GameObject lightObject;
		public GameObject blackScreenObject;

		/// <summary>
		/// Loaded once in Start and instantiated four times, once per patch.
		/// </summary>
		protected Object nguiBottomArrow;



		// Use this for initialization
		void Start ()
			{
				// Invoke delays and tweens use scaled time, so a timeScale left at 0 by an earlier
				// scene would stop the hearts from appearing.
				Time.timeScale = 1;

				// Without a GameInfo object both labels keep whatever text the scene gives them.
				GameObject gameInfo = GameObject.Find ("GameInfo");
				if (gameInfo != null) {
						UserInfo userInfo = gameInfo.GetComponent<UserInfo>();
						// Stage "0" has no stored stage tree name, so the name comes from the
						// PlayerPrefs key that CStagePreMgr.makeName writes for the tutorial.
						if(userInfo.getStageId()=="0")
						{
								treeNameLabel.text = PlayerPrefs.GetString ("TUTORIALTREENAME", "튜토리얼");
						}else
						{
								treeNameLabel.text = userInfo.getStageTreeName(userInfo.getStageId());
						}

						// Month and day are not zero-padded, so the third month's seventh day
						// shows as "3. 7" after the year.
						dateLabel.text = System.DateTime.Now.Year+". "+
												 System.DateTime.Now.Month+". "+
												 System.DateTime.Now.Day;

				}

				// The arrow prefab path comes from CCommonDefine; all four arrows share this one
				// loaded asset.
				nguiBottomArrow = Resources.Load(CCommonDefine.TUTORIAL_NGUI_BOTTOM_ARROW_PATH);
				//화살표 1
				arrow1 = (GameObject)Instantiate (nguiBottomArrow, new Vector3 (0, 0, 0), Quaternion.identity);
				// Assigning the parent keeps the world transform, so the next two lines reset
				// local scale and place the arrow 100 units above the patch's origin.
				arrow1.transform.parent = soil1.transform;
				arrow1.transform.localScale = new Vector3 (1, 1, 1);
				arrow1.transform.localPosition = new Vector3 (0, 100, 0);

				//화살표 2
				arrow2 = (GameObject)Instantiate (nguiBottomArrow, new Vector3 (0, 0, 0), Quaternion.identity);
				arrow2.transform.parent = soil2.transform;
				arrow2.transform.localScale = new Vector3 (1, 1, 1);
				arrow2.transform.localPosition = new Vector3 (0, 100, 0);

				//화살표 3
				arrow3 = (GameObject)Instantiate (nguiBottomArrow, new Vector3 (0, 0, 0), Quaternion.identity);
				arrow3.transform.parent = soil3.transform;
				arrow3.transform.localScale = new Vector3 (1, 1, 1);
				arrow3.transform.localPosition = new Vector3 (0, 100, 0);

				//화살표 4
				arrow4 = (GameObject)Instantiate (nguiBottomArrow, new Vector3 (0, 0, 0), Quaternion.identity);
				arrow4.transform.parent = soil4.transform;
				arrow4.transform.localScale = new Vector3 (1, 1, 1);
				arrow4.transform.localPosition = new Vector3 (0, 100, 0);



		}
	
		// Update is called once per frame
		void Update ()
			{
	
		}

		public void clickSoli1()
			{
				// Plays the patch's own tween and a second tween on a scene object found by name;
				// that name must exist or the Find result is null.
				soil1.GetComponent<TweenPosition>().Play ();
				GameObject.Find ("soil1TweenObject").GetComponent<TweenPosition>().Play ();
				// The light object is looked up again by name, so a light already hidden is not
				// found and is skipped.
				arrow1.SetActive (false);
				if (GameObject.Find ("soilLight1")!=null) {
						GameObject.Find ("soilLight1").SetActive (false);					
				}

				// The click sound plays only while this patch is unfinished, and only when the
				// sound setting parses as false, which is also its default.
				if (!endSoli1) {
						string soundOnOff = PlayerPrefs.GetString (MJCommonDefine.SETTING_SOUND_ON_OFF, "false");
						if (!bool.Parse (soundOnOff)) {
								// Each sound adds a new AudioSource to this object rather than
								// reusing one.
								AudioSource audioSource = this.gameObject.AddComponent<AudioSource> ();
								audioSource.clip = Resources.Load (MJCommonDefine.SOUND_COMMON_BUTTON) as AudioClip;	
								audioSource.Play ();
						}
				}
				

		}

		public void clickSoli2()
			{
				soil2.GetComponent<TweenPosition>().Play ();
				GameObject.Find ("soil2TweenObject").GetComponent<TweenPosition>().Play ();

				arrow2.SetActive (false);
				if (GameObject.Find ("soilLight2")!=null) {
						GameObject.Find ("soilLight2").SetActive (false);	
				}

				if (!endSoli2) {
						string soundOnOff = PlayerPrefs.GetString (MJCommonDefine.SETTING_SOUND_ON_OFF, "false");
						if (!bool.Parse (soundOnOff)) {
								AudioSource audioSource = this.gameObject.AddComponent<AudioSource> ();
								audioSource.clip = Resources.Load (MJCommonDefine.SOUND_COMMON_BUTTON) as AudioClip;	
								audioSource.Play ();
					    }
				}
				
		}

		public void clickSoli3()
			{
				soil3.GetComponent<TweenPosition>().Play ();
				GameObject.Find ("soil3TweenObject").GetComponent<TweenPosition>().Play ();

				arrow3.SetActive (false);
				if (GameObject.Find ("soilLight3")!=null) {
						GameObject.Find ("soilLight3").SetActive (false);						
				}

				if (!endSoli3) {
						string soundOnOff = PlayerPrefs.GetString (MJCommonDefine.SETTING_SOUND_ON_OFF, "false");
						if (!bool.Parse (soundOnOff)) {
								AudioSource audioSource = this.gameObject.AddComponent<AudioSource> ();
								audioSource.clip = Resources.Load (MJCommonDefine.SOUND_COMMON_BUTTON) as AudioClip;	
								audioSource.Play ();
						}
				}
		}

		public void clickSoli4()
			{
				soil4.GetComponent<TweenPosition>().Play ();
			  GameObject.Find ("soil4TweenObject").GetComponent<TweenPosition>().Play ();

				arrow4.SetActive (false);
			  if (GameObject.Find ("soilLight4")!=null) {
						GameObject.Find ("soilLight4").SetActive (false);						
				}

				if (!endSoli4) {
						string soundOnOff = PlayerPrefs.GetString (MJCommonDefine.SETTING_SOUND_ON_OFF, "false");
						if (!bool.Parse (soundOnOff)) {
								AudioSource audioSource = this.gameObject.AddComponent<AudioSource> ();
								audioSource.clip = Resources.Load (MJCommonDefine.SOUND_COMMON_BUTTON) as AudioClip;	
								audioSource.Play ();
						}
				}
		}

		public void middelFinishSoli1 ()
		{

		}

		public void middelFinishSoli2 ()
		{
			
		}

		public void middelFinishSoli3 ()
		{
			
		}

		public void middelFinishSoli4 ()
		{
			
		}

		public void finishSoli1 ()
			{
				// The flag is set before finishCheck so that the call that sets the last of the
				// four flags sees all of them set.
				this.endSoli1 = true;
				finishCheck ();
		}


		public void finishSoli2 ()
			{
				this.endSoli2 = true;
				finishCheck ();

		}


		public void finishSoli3 ()
			{
				this.endSoli3 = true;
				finishCheck ();

		}

		public void finishSoli4 ()
			{
				this.endSoli4 = true;
				finishCheck ();
		}

		public void finishCheck ()
			{
				Debug.Log ("Check");

				// Runs once per finished patch, so the ending runs when the last flag is set, and only
				// once.
				if (endSoli1 && endSoli2 && endSoli3 && endSoli4 && !isFinished) {	
						isFinished = true;
						bubbleSpeechLabel.text = Localization.Get("after_message2");
						this.lightObject.SetActive (true);
						babyTree.SetActive (false);
						endbabyTree.SetActive (true);

						// The hearts appear 0.3 s apart, from 0.6 s to 1.5 s after the ending
						// starts.
						Invoke ("heart1", 0.6f);
						Invoke ("heart2", 0.9f);
						Invoke ("heart3", 1.2f);
						Invoke ("heart4", 1.5f);
						
						// Uses the level-up clip instead of the click sound, with the same setting
						// check as the clicks.
						string soundOnOff = PlayerPrefs.GetString (MJCommonDefine.SETTING_SOUND_ON_OFF, "false");
						if (!bool.Parse (soundOnOff)) {
								AudioSource audioSource = this.gameObject.AddComponent<AudioSource> ();
								audioSource.clip = Resources.Load (MJCommonDefine.SOUND_CERTIFICATE_LEVELUP) as AudioClip;	
								audioSource.Play ();
						}
				}
		}

		/// <summary>
		/// All four heart methods load the same Heart1 prefab and differ only in local position
		/// under the object named "Heart".
		/// </summary>
		public void heart1 ()
			{
				Object heart1Obj = Resources.Load ("StageAfter/Prefabs/Heart1");
				GameObject heart1 = (GameObject)Instantiate (heart1Obj, new Vector3 (0, 0, 0), Quaternion.identity);
				heart1.transform.parent = GameObject.Find ("Heart").transform;
				heart1.transform.localPosition = new Vector3 (200, 100, 0);
		}

		public void heart2 ()
			{
				Object heart1Obj = Resources.Load ("StageAfter/Prefabs/Heart1");
				GameObject heart = (GameObject)Instantiate (heart1Obj, new Vector3 (0, 0, 0), Quaternion.identity);
				heart.transform.parent = GameObject.Find ("Heart").transform;
				heart.transform.localPosition = new Vector3 (241, -100, 0);
		}

		public void heart3 ()
			{
				Object heart1Obj = Resources.Load ("StageAfter/Prefabs/Heart1");
				GameObject heart = (GameObject)Instantiate (heart1Obj, new Vector3 (0, 0, 0), Quaternion.identity);
				heart.transform.parent = GameObject.Find ("Heart").transform;
				heart.transform.localPosition = new Vector3 (-227, 100, 0);
		}

		public void heart4 ()
			{
				Object heart1Obj = Resources.Load ("StageAfter/Prefabs/Heart1");
				GameObject heart = (GameObject)Instantiate (heart1Obj, new Vector3 (0, 0, 0), Quaternion.identity);
				heart.transform.parent = GameObject.Find ("Heart").transform;
				heart.transform.localPosition = new Vector3 (-200, -100, 0);

				// The epilogue control appears only after the last heart, about 1.5 s into the
				// ending.
				openEpilogueObject.SetActive (true);

		}

		/// <summary>
		/// Creates the StageAfterImageMgr prefab and hands it the black screen object before the
		/// plant object is destroyed.
		/// </summary>
		public void openEpilogue()
		{
				string userID = PlayerPrefs.GetString ("USERID", "empty");
						
				UserInfo userInfo = GameObject.Find ("GameInfo").GetComponent<UserInfo> ();
						
				Object afterImageMgrPrefabs = Resources.Load ("StageAfter/Prefabs/StageAfterImageMgr");
				CStageAfterImageMgr stageAfterImageMgr = ((GameObject)Instantiate (afterImageMgrPrefabs, new Vector3 (0, 0, 0), Quaternion.identity)).GetComponent<CStageAfterImageMgr> ();
				stageAfterImageMgr.setBlackScreen(blackScreenObject);
				// Removes the plant scene object once the image manager has been created.
				Destroy (PlantObject);
		}
}
