/*
 * Steps through a tutorial story: Start loads a language-specific JSON message file, keeps its
 * first object as a map from step-number strings to text and shows step "0". Each NextTutorial
 * call shows the message for the current spriteNumber, usually swaps the photo to the matching
 * scene sprite, then advances the counter. Step 10 also changes the character sprite, step 11
 * leaves the photo as it is, and step 12 sets beginner stage and easy game levels on UserInfo and
 * loads StagePreScene.
 */
using UnityEngine;
using System.Collections.Generic;

public class CITutorialStory : MonoBehaviour {

	public UI2DSprite photoSprite;
	public UI2DSprite treeManSprite;
	public UILabel messageLabel;
	
	public Dictionary<string, object> treeManMessageDic;
	private int spriteNumber =1;
	
	// Use this for initialization
	void Start () {
		spriteNumber = 1;
        // The language name is joined directly to "message" with no separator.
        TextAsset txt =  (TextAsset)Resources.Load("Tutorial/Datas/"+Localization.language+"message", typeof(TextAsset));
        List<object> treeManMessageDicList = CMiniJSON.Json.Deserialize(txt.text) as List<object>;
        treeManMessageDic = (Dictionary<string, object>)treeManMessageDicList[0];
        Debug.Log(treeManMessageDic["0"].ToString()); 
        messageLabel.text = treeManMessageDic["0"].ToString();
	}
	
	// Update is called once per frame
	void Update () {

        
	}

    public void NextTutorial2() { 
        
    }

	public void NextTutorial(){
        Debug.Log("NextTutorial : "+spriteNumber);   
		
        
        if(spriteNumber == 10){
		treeManSprite.sprite2D = Resources.Load<Sprite>("Tutorial/Sprites/Story/gui_C2_Cycle_Tutorial_ch02");
        photoSprite.sprite2D = Resources.Load<Sprite>("Tutorial/Sprites/Story/scene"+spriteNumber);

		}else if(spriteNumber == 11){
				
			}else if(spriteNumber == 12){
				UserInfo userInfo = GameObject.Find("GameInfo").GetComponent<UserInfo>();
				
				userInfo.setStageLevel(CCommonDefine.STAGELEVEL_TYPE_BEGINNER);
                userInfo.setGameLevel(CCommonDefine.GAMELEVEL_TYPE_EASY);
                Debug.Log("stageID = " + userInfo.getStageId() + ", level = " + userInfo.getStageLevel() + ", gameLevel = " + userInfo.getGameLevel());
				Application.LoadLevel("StagePreScene");
			}else{
            photoSprite.sprite2D = Resources.Load<Sprite>("Tutorial/Sprites/Story/scene"+spriteNumber);
		}
			// Runs on every step, including 12, because LoadLevel switches scenes only after this
			// frame; a missing key for the current step makes the dictionary lookup throw.
			messageLabel.text = treeManMessageDic[spriteNumber.ToString()].ToString();
			spriteNumber++;
	}
}
