/*
 * Plays the dialogue before a stage: Start reads the stage guide JSON and a per-language dialogue
 * JSON for the current stage id and level. From these it sets the labels, background, flag, a
 * stage-specific tree character, weather effect and music, then shows the first line. The dialogue
 * has four ordered message groups, flattened by the running totals step1 to step4 and a single
 * cursor, step, that Next moves forward; when the cursor crosses a group boundary, treeManMotionN
 * changes the arm and photo frame pose. When the tree has no name yet, the naming panel appears at
 * a boundary; makeName stores the name and calls Next, and after the last message the EndGate
 * prefab is created. Without a GameInfo object, Start falls back to the tutorial data and userInfo
 * stays null, which changeMessage, skipBtnCheck and Next all check.
 */
using UnityEngine;
using CMiniJSON;
using System.Collections.Generic;

public class CStagePreMgr : MonoBehaviour
{
		public UI2DSprite bgSprite;
	    public UI2DSprite bgSprite2;
		/// <summary>
		/// The four dialogue groups, taken from the message1 to message4 arrays of the dialogue
		/// JSON for the current stage and level.
		/// </summary>
		protected List<object> message1;
		protected List<object> message2;
		protected List<object> message3;
		protected List<object> message4;
		/// <summary>
		/// Running totals of the group sizes: stepN is the flat index where group N+1 starts, so
		/// step4 is the total message count.
		/// </summary>
		protected int step1;
		protected int step2;
		protected int step3;
		protected int step4;
		/// <summary>
		/// Flat index of the message Next shows next; Next increments it at the end of every call,
		/// even when a boundary shows nothing.
		/// </summary>
		protected int step;
	
		public UILabel speechBubbleMessage;
		public UILabel nameLabel;
		public GameObject makeNameObject;
		public UI2DSprite treeManSprite;
		public UI2DSprite armSprite;
		public Transform armTransform;
		public GameObject frameObject;
		protected string treeManPrefabsResource;
		/// <summary>
		/// Arm objects inside the spawned tree character, found by name after it is created; the
		/// motion methods switch them on and off.
		/// </summary>
		protected GameObject treeManArm1;
		protected GameObject treeManArm2;
		protected GameObject treeManArm3;

		/// <summary>
		/// Stays null when no GameInfo object exists; the tutorial fallback and every null check
		/// depend on that.
		/// </summary>
		protected UserInfo userInfo;
		public GameObject namePanObject;
		public GameObject ribonObject;

		//skip버튼
		public GameObject skipObject;

		public UILabel disasterLabel;
		public UILabel forestNameLabel;
		public UI2DSprite flagSprite;
		public UI2DSprite photoSprite;

		//배경 음악
		public AudioSource bgmAudioSrc;

	public UISprite bubbleMessageSprite;
	public Transform bubbleBtn;

	/// <summary>
	/// Set only by clickSkip, so repeated skip clicks create at most one EndGate.
	/// </summary>
	protected GameObject endGate;

		// Use this for initialization
		void Start ()
		{
				// The GameInfo branch covers real stages and the tutorial as stage "0"; the else
				// branch is the tutorial without any user data.
				GameObject gameInfo = GameObject.Find ("GameInfo");
				if (gameInfo != null) {
						userInfo = gameInfo.GetComponent<UserInfo>();
						TextAsset stageGuideText = (TextAsset)Resources.Load ("Menu/Datas/stageguide", typeof(TextAsset));
								
						// Both JSON files are a one-element outer list that holds a dictionary
						// keyed by stage id.
						List<object> stageOuterList = (List<object>)Json.Deserialize (stageGuideText.text);
								
						Dictionary<string, object> stageDic = (Dictionary<string, object>)stageOuterList [0];
								
						// The stage id must be a key in the stage guide, or the dictionary lookup
						// throws.
						Dictionary<string, object> stageGuide = (Dictionary<string, object>)stageDic [userInfo.getStageId ()];
		
						//재해
						disasterLabel.text = Localization.Get(userInfo.getStageId ()+"_stage_disaster");
						
						// The tutorial stage moves the forest label to a fixed position and has no
						// level number.
						if(userInfo.getStageId ()=="0")
						{
							    forestNameLabel.text = Localization.Get ("0_stage_name");
								Transform label=GameObject.Find("forestLabel").GetComponent<Transform>();
								label.localPosition=new Vector3(-308,-42,0);	
						}
						else
						{
								// Levels map to episode numbers 1 to 3; any other level string
								// leaves the forest name label unchanged.
								if (userInfo.getStageLevel ()=="beginner") {
									forestNameLabel.text = Localization.Get(userInfo.getStageId ()+"_stage_name")+" 1"+Localization.Get ("stage_pre_episode");
								}else if (userInfo.getStageLevel ()=="expert") {
									forestNameLabel.text = Localization.Get(userInfo.getStageId ()+"_stage_name")+" 2"+Localization.Get ("stage_pre_episode");
								}else if (userInfo.getStageLevel ()=="master") {
									forestNameLabel.text = Localization.Get(userInfo.getStageId ()+"_stage_name")+" 3"+Localization.Get ("stage_pre_episode");
								}
						}
					// Backgrounds come from the asset bundle, but the flag comes from Resources.
					bgSprite.sprite2D = CAssetbundle.Load<Sprite>("StagePre/Sprites/background/"+stageGuide ["tutorialbg"].ToString ());
				    bgSprite2.sprite2D =CAssetbundle.Load<Sprite>("StagePre/Sprites/background/gui_back_0");
					flagSprite.sprite2D = Resources.Load<Sprite>("StagePre/Sprites/flag/"+stageGuide ["flagSpriteName"].ToString ());
		
						// Set in every branch below; it only chooses the background music path.
						CCommonDefine.STAGE_TYPE stageType;

						// These checks run in order, so each int.Parse bound applies only to ids
						// not caught by an earlier check; for example, id 8 fails "<= 3" and "<=
						// 6" and then matches "<= 9".
						if(userInfo.getStageId ()=="0")
						{
							treeManPrefabsResource = "StagePre/Prefabs/TotorialTreeMan";
							stageType = CCommonDefine.STAGE_TYPE.CITY;
							
						}else if( int.Parse(userInfo.getStageId ()) <= 3)
						{
							treeManPrefabsResource = "StagePre/Prefabs/ThaiTreeMan";
						    stageType = CCommonDefine.STAGE_TYPE.JUNGLE;
							
							// Stages 1 to 3 load the Rain prefab, and stages 4 to 9 load
							// Yellowdust.
							Object rainPrefabsResource = CAssetbundle.Load("StagePre/Prefabs/Rain");
							Instantiate(rainPrefabsResource , new Vector3(0,0,0), Quaternion.identity);
							
						}else if(int.Parse(userInfo.getStageId ()) <=6 || int.Parse(userInfo.getStageId ())==13)
						{
							// Id 13 is tested here so it gets the Korea character and Yellowdust
							// rather than the final else branch.
							treeManPrefabsResource = "StagePre/Prefabs/KoreaTreeMan";
							stageType = CCommonDefine.STAGE_TYPE.CITY;
							
							Object sandStormPrefabsResource = CAssetbundle.Load("StagePre/Prefabs/Yellowdust");
							Instantiate(sandStormPrefabsResource , new Vector3(0,0,0), Quaternion.identity);
							
						}else if(int.Parse(userInfo.getStageId ()) <=9)
						{
							treeManPrefabsResource = "StagePre/Prefabs/ChinaTreeMan";
							stageType = CCommonDefine.STAGE_TYPE.DESERT;
							
							Object sandStormPrefabsResource = CAssetbundle.Load("StagePre/Prefabs/Yellowdust");
							Instantiate(sandStormPrefabsResource , new Vector3(0,0,0), Quaternion.identity);
							
						}else if (int.Parse(userInfo.getStageId ()) == 10)
						{
							treeManPrefabsResource = "StagePre/Prefabs/KoreaTreeMan";
							stageType = CCommonDefine.STAGE_TYPE.CITY;
						}else if(int.Parse(userInfo.getStageId ()) <=12)
						{
							treeManPrefabsResource = "StagePre/Prefabs/CambodiaTreeMan";
							stageType = CCommonDefine.STAGE_TYPE.JUNGLE;
						}
						else
						{
							// Ids above 13 get city music, and no character path is set here.
							stageType = CCommonDefine.STAGE_TYPE.CITY;
						}
						// This uses the AudioSource already on this object; the music starts only
						// when the BGM setting parses as false.
						bgmAudioSrc = this.gameObject.GetComponent<AudioSource>();
						bgmAudioSrc.clip = (AudioClip)CAssetbundle.Load(CCommonDefine.GetBackgroundMusicPath(stageType));
						Object treeManPrefabs = CAssetbundle.Load(treeManPrefabsResource);
						GameObject treeMan =  (GameObject)Instantiate(treeManPrefabs , new Vector3(0,0,0), Quaternion.identity);
						
						string soundOnOff = PlayerPrefs.GetString (MJCommonDefine.SETTING_BGM_ON_OFF, "false");
						if (bool.Parse (soundOnOff) == false) 
			             {
							CGameSound.PalyBgmSound(bgmAudioSrc);
					     }
						
						// The character is parented under Background with unit local scale; the
						// arm lookups just below find its Arm1 to Arm3 by name.
						treeMan.transform.parent = GameObject.Find ("Background").transform;
						treeMan.transform.localScale = new Vector3 (1, 1, 1);
						//문어발 arm 찾기
						treeManArm1 = GameObject.Find ("Arm1");
						treeManArm2 = GameObject.Find ("Arm2");
						treeManArm3 = GameObject.Find ("Arm3");
						treeManArm1.SetActive (false);
						treeManArm2.SetActive (false);
						treeManArm3.SetActive (false);
                        // The dialogue file name ends with Localization.language, so each language
                        // needs its own treeman file with the same stage and level keys.
                        TextAsset betweenStoryText = (TextAsset)Resources.Load ("StagePre/Datas/treeman_"+ Localization.language, typeof(TextAsset));
								
                        List<object> betweenOuterList = (List<object>)Json.Deserialize (betweenStoryText.text);
                        Dictionary<string, object> betweenStoryDic = (Dictionary<string, object>)betweenOuterList [0];
                        // Looks up the stage id and then the level name; both must be keys in the
                        // file.
                        Dictionary<string, object> betweenStoryLevelDic = (Dictionary<string, object>)betweenStoryDic [userInfo.getStageId ()];
                        Dictionary<string, object> betweenStoryStepDic = (Dictionary<string, object>)betweenStoryLevelDic [userInfo.getStageLevel ()];
			
                        message1 = (List<object>)betweenStoryStepDic ["message1"];
			            message2 = (List<object>)betweenStoryStepDic ["message2"];
			            message3 = (List<object>)betweenStoryStepDic ["message3"];
			            message4 = (List<object>)betweenStoryStepDic ["message4"];
					
                        // The stage photo is loaded only when group 2 has messages; treeManMotion2
                        // shows the frame for it.
                        if (message2.Count != 0) {
						photoSprite.sprite2D = CAssetbundle.Load<Sprite>("StagePre/Sprites/Photo/"+stageGuide ["stagepreimagesprite"].ToString()+"_"+userInfo.getStageLevel ());
                        }	
			
                        // For example, group sizes 2, 3, 0 and 1 give step1 = 2, step2 = 5, step3
                        // = 5 and step4 = 6.
                        step1 = message1.Count;
                        step2 = message1.Count + message2.Count;
                        step3 = message1.Count + message2.Count + message3.Count;
                        step4 = message1.Count + message2.Count + message3.Count + message4.Count;

                        // With group 1 empty, Next runs at step 0 and starts straight at the group
                        // 1 to 2 boundary.
                        if (step1 == 0) {
                            Next ();
                        } else {
							// Passing step as both arguments makes the index 0, the first message
							// of group 1.
							speechBubbleMessage.text = changeMessage(message1,step,step);
                            step++;
							skipBtnCheck ();
                            treeManMotion1 ();
                        } 
			
						Debug.Log ("userInfo.getStageId = " + userInfo.getStageId ());
						Debug.Log ("userInfo.getStageLevel = " + userInfo.getStageLevel ());
						Debug.Log ("userInfo.treeName = " + userInfo.getStageTreeName (userInfo.getStageId ()));
						Debug.Log ("userInfo.getStageGrade = " + userInfo.getStageGrade (userInfo.getStageId ()));
            } else 
            {
				// Tutorial fallback: fixed stage "0", beginner level and a dialogue file without a
				// language suffix, with the tree character and rain from Resources.
				TextAsset stageGuideText = (TextAsset)Resources.Load ("Menu/Datas/stageguide", typeof(TextAsset));
						
				List<object> stageOuterList = (List<object>)Json.Deserialize (stageGuideText.text);
						
				Dictionary<string, object> stageDic = (Dictionary<string, object>)stageOuterList [0];
						
				Dictionary<string, object> stageGuide = (Dictionary<string, object>)stageDic ["0"];

				//재해
				disasterLabel.text = Localization.Get("0_stage_disaster");
				//숲이름
				forestNameLabel.text = Localization.Get("0_stage_name")+" 1단계";
				bgSprite.sprite2D = Resources.Load<Sprite>("StagePre/Sprites/background/"+stageGuide ["tutorialbg"].ToString ());
				flagSprite.sprite2D = Resources.Load<Sprite>("StagePre/Sprites/flag/"+stageGuide ["flagSpriteName"].ToString ());
				
				TextAsset betweenStoryText = (TextAsset)Resources.Load ("StagePre/Datas/treeman", typeof(TextAsset));
				Debug.Log(betweenStoryText);
                List<object> betweenOuterList = (List<object>)Json.Deserialize (betweenStoryText.text);
				Debug.Log("count = "+betweenOuterList.Count);
                Dictionary<string, object> betweenStoryDic = (Dictionary<string, object>)betweenOuterList [0];
				
                Dictionary<string, object> betweenStoryLevelDic = (Dictionary<string, object>)betweenStoryDic ["0"];
							
                Dictionary<string, object> betweenStoryStepDic = (Dictionary<string, object>)betweenStoryLevelDic ["beginner"];
			
                message1 = (List<object>)betweenStoryStepDic ["message1"];
			    message2 = (List<object>)betweenStoryStepDic ["message2"];
			    message3 = (List<object>)betweenStoryStepDic ["message3"];
			    message4 = (List<object>)betweenStoryStepDic ["message4"];
			
                step1 = message1.Count;
                step2 = message1.Count + message2.Count;
                step3 = message1.Count + message2.Count + message3.Count;
                step4 = message1.Count + message2.Count + message3.Count + message4.Count;
			
                treeManPrefabsResource = "StagePre/Prefabs/TotorialTreeMan";
                Object treeManPrefabs = Resources.Load (treeManPrefabsResource);
                Instantiate (treeManPrefabs, new Vector3 (0, 0, 0), Quaternion.identity);
                //문어발 arm 찾기
                treeManArm1 = GameObject.Find ("Arm1");
                treeManArm2 = GameObject.Find ("Arm2");
                treeManArm3 = GameObject.Find ("Arm3");
                treeManArm1.SetActive (false);
                treeManArm2.SetActive (false);
                treeManArm3.SetActive (false);
                Object rainPrefabsResource = Resources.Load ("StagePre/Prefabs/Rain");
                Instantiate (rainPrefabsResource, new Vector3 (0, 0, 0), Quaternion.identity);
			
                if (step1 == 0) {
                    Next ();
                } else {
                    // userInfo is null here, so the raw first message is shown without placeholder
                    // replacement.
                    speechBubbleMessage.text = message1 [step++].ToString ();
					skipBtnCheck ();
                    treeManMotion1 ();
                }
			
            }
        }
		// Update is called once per frame

		void Update ()
			{
		}

		private void setBgmClip ()
			{
		}

		/// <summary>
		/// skip버튼 OnOff
		/// </summary>
		public void skipBtnCheck ()
			{
				// Shows the skip button only for a stage whose tree already has a name and whose
				// grade is 5; it never hides the button.
				if (userInfo != null &&
			    	userInfo.getStageTreeName (userInfo.getStageId ()) != string.Empty &&
			    	userInfo.getStageGrade (userInfo.getStageId ()) == 5) {
						skipObject.SetActive (true);
				}
		}

		public void Next ()
		{	
        Debug.Log("step = " + step + ", step1 = " + step1 + ", step2 = " + step2 + ", step3 = " + step3 + ", step4 = " + step4);
        
        // Each branch takes the current group and subtracts its start. With sizes 2, 3, 0 and 1:
        // after Start, step 1 shows message1[1], step 2 hits step1 and shows message2[0], steps 3
        // and 4 show message2[1] and message2[2], step 5 hits step2 and shows message4[0], and
        // step 6 equals step4 and creates EndGate.
        if (step1 > step) {
            //message1
            speechBubbleMessage.text = changeMessage(message1, step, 0);
        }
        else if (step1 == step) {
            Debug.Log("step1 step");
            if (userInfo != null)
                Debug.Log(userInfo.getStageTreeName(userInfo.getStageId()));
            // At the group 1 boundary an empty group 2 is skipped to group 3, whose start step2
            // then equals step1, so the index is 0.
            if (message2.Count != 0) {
                //message2
                speechBubbleMessage.text = changeMessage(message2, step, step1);
                treeManMotion2();
            }
            else if (message3.Count != 0) {
                //message3
                speechBubbleMessage.text = changeMessage(message3, step, step2);
                treeManMotion3();
                // Always true in this branch; with group 2 skipped, the naming panel would
                // otherwise never appear, so it opens here when there is no user data, on the
                // tutorial stage, or when the tree has no name.
                if (message2.Count == 0) {
                    if (userInfo == null) {
                        makeNameObject.SetActive(true);
                    }
                    else if (userInfo.getStageId() == "0") {
                        makeNameObject.SetActive(true);
                    }
                    else if (userInfo.getStageTreeName(userInfo.getStageId()) == string.Empty) {
                        makeNameObject.SetActive(true);
                    }
                    
                }
                
            }
            
        }
        else if (step2 > step) {
            // Re-checks the skip button on every group 2 line.
            skipBtnCheck();
            speechBubbleMessage.text = changeMessage(message2, step, step1);
            
        }
        else if (step2 == step) {
            // The group 2 to 3 boundary opens the naming panel under the same three conditions as
            // above.
            Debug.Log("makeNameObject");
            if (userInfo == null) {
                makeNameObject.SetActive(true);
            }
            else if (userInfo.getStageId() == "0") {
                makeNameObject.SetActive(true);
            }
            else if (userInfo.getStageTreeName(userInfo.getStageId()) == string.Empty) {
                
                makeNameObject.SetActive(true);
            }
            
            // When group 3 is empty, step3 equals step2, so message4's index is 0.
            if (message3.Count != 0) {
                //message3
                speechBubbleMessage.text=changeMessage(message3,step,step2);
                treeManMotion3();
            }
            else {
                // Group 3 is empty, so group 4 starts here.
                if (message4.Count != 0)
                    speechBubbleMessage.text=changeMessage(message4,step,step3);
                treeManMotion4();
            }
            
        }
        else if (step3 > step) {
            // Middle of group 3, offset by its start step2.
            speechBubbleMessage.text=changeMessage(message3,step,step2);
        }
        else if (step3 == step) {
            // Group 3 to 4 boundary; the group 4 pose begins with its first message.
            speechBubbleMessage.text=changeMessage(message4,step,step3);
            treeManMotion4();
            
        }
        else if (step4 > step) {
            // Group 4 continues until step reaches step4, the total count.
            speechBubbleMessage.text=changeMessage(message4,step,step3);
        }
        else if (step4 == step) {
            if (userInfo != null)
                Debug.Log (userInfo.getStageLevel ());

            // After the last message, this creates EndGate but does not store it in endGate, so
            // clickSkip can still create another.
            Object endGatePrefabs = Resources.Load ("Stage/Prefabs/Common/EndGate");
            Instantiate (endGatePrefabs, new Vector3 (0, 0, 0), Quaternion.identity);
        }
		
        // Runs after every branch, including the final one, so later calls match no branch and do
        // nothing.
        step++;
    }

	/// <summary>
	/// Picks messages[message_step - group_start_step] and replaces the placeholder tokens with the
	/// tree name and the user's name; with no user data the raw text is returned.
	/// </summary>
	public string changeMessage(List<object> messages,int message_step,int group_start_step)
	{
		string returnMessage;
		if(userInfo==null)
		{
			returnMessage = messages[message_step-group_start_step].ToString();
		}else{
			if(userInfo.getStageId()=="0")
			{
				// On the tutorial stage, the tree name comes from PlayerPrefs as written by
				// makeName, not from the stage data.
				returnMessage = messages[message_step-group_start_step].ToString().Replace("-아기나무-",PlayerPrefs.GetString("TUTORIALTREENAME"));
			}else{
				returnMessage = messages[message_step-group_start_step].ToString().Replace("-아기나무-",userInfo.getStageTreeName(userInfo.getStageId()));	
			}
			// The user name is replaced only when user data exists.
			returnMessage = returnMessage.Replace("-이름(닉네임)-",userInfo.getUserName());
		}
		return returnMessage;
	}

		public void treeManMotion1 ()
			{
				// Only treeManMotion2 sets the frame alpha to 1, so the photo frame is visible
				// only during group 2.
				UI2DSprite frameSprite = frameObject.GetComponent<UI2DSprite> ();
				frameSprite.alpha = 0;
				treeManArm2.SetActive (true);
		}

		public void treeManMotion2 ()
			{
				UI2DSprite frameSprite = frameObject.GetComponent<UI2DSprite> ();
				frameSprite.alpha = 1;
				treeManArm2.SetActive (false);
				treeManArm1.SetActive (true);
		}

		public void treeManMotion3 ()
			{
				UI2DSprite frameSprite = frameObject.GetComponent<UI2DSprite> ();
				frameSprite.alpha = 0;
				treeManArm1.SetActive (false);
				treeManArm2.SetActive (true);
		}

		public void treeManMotion4 ()
			{
				UI2DSprite frameSprite = frameObject.GetComponent<UI2DSprite> ();
				frameSprite.alpha = 0;
				treeManArm2.SetActive (false);
				treeManArm3.SetActive (true);
		}

		public void clickSkip ()
			{
				if (endGate == null) {
						Object endGatePrefabs = Resources.Load ("Stage/Prefabs/Common/EndGate");
						endGate = (GameObject)Instantiate (endGatePrefabs, new Vector3 (0, 0, 0), Quaternion.identity);
				}
		}
		
		//나무 이름 짓기
		public void makeName ()
		{
				// The name label holds whatever the player entered; it is stored even if empty.
				Debug.Log (nameLabel.text);
				if (userInfo != null) {
						// For a normal stage the name is set locally and also passed to
						// setStageTreeName with this component; the naming panel stays until
						// setStageTreeNameRequestData destroys it.
						if (userInfo.getStageId () != "0") {
							userInfo.setStageTreeNameNotApi(nameLabel.text);
							userInfo.setStageTreeName(this ,nameLabel.text);
				
						}else{
				
							// The tutorial name lives only in PlayerPrefs under TUTORIALTREENAME,
							// which changeMessage and the after-stage scene read.
							PlayerPrefs.SetString ("TUTORIALTREENAME", nameLabel.text);
							PlayerPrefs.Save ();
							Destroy (makeNameObject);
						}
				} else {
						PlayerPrefs.SetString ("TUTORIALTREENAME", nameLabel.text);
						PlayerPrefs.Save ();
						Destroy (makeNameObject);
				}
				
				// Moves the dialogue on once the name is stored, so the next line can already use
				// the new tree name.
				Next ();
		}
		
		public void setStageTreeNameRequestData (Dictionary<string, object> result)
		{
				// Destroys the naming panel and hides the name plate and ribbon by calling
				// onBlackScreen.
				Destroy (makeNameObject);
				onBlackScreen ();
		}
		
		public void onBlackScreen ()
		{
				// onBlackScreen hides the name plate and ribbon, and offBlackScreen shows them
				// again.
				namePanObject.SetActive (false);
				ribonObject.SetActive (false);
		}

		public void offBlackScreen ()
		{
				namePanObject.SetActive (true);
				ribonObject.SetActive (true);
		}

		public void offPopup ()
			{
				// Destroys the object named "Popup"; when none exists, Find returns null.
				Destroy (GameObject.Find ("Popup"));		
		}
}
