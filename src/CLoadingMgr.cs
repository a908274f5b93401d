/*
 * Each frame, this shows the asset bundle loader's state on screen. While progress is 0 it shows
 * the checking text; otherwise it shows the download text and sets the bar to progress, both with
 * an asset count such as "(3/10)". Start keeps the screen from sleeping.
 */
using UnityEngine;

public class CLoadingMgr : MonoBehaviour 
{
    public UISlider progressBar;
    public UILabel progressLabel;
    public UILabel assetCountLabel;
    public UILabel message;
    public CAssetbundle assetBundle;

    //느린데이터 로딩을 위한 리스트
    public float[] time;//각 작업별 시간
    public float currentTime;
    public int index = 1;

    void OnApplicationFocus()
    {
        if (Localization.language != Application.systemLanguage.ToString())
        {
        }
    }

    void Awake()
    {
    }
	// Use this for initialization
	void Start () 
    {
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
	}
	
    // Update is called once per frame
    void Update () 
    {
        //에셋 체크
        if (assetBundle.progress == 0)
        {
            progressLabel.text = Localization.Get("loading_check");
            assetCountLabel.text = "(" + assetBundle.assetCount + "/" + assetBundle.totalAssetCount + ")";
        }
        else
        {
            progressBar.value = assetBundle.progress;
            progressLabel.text = Localization.Get("loading_download");
            assetCountLabel.text = "(" + assetBundle.assetCount + "/" + assetBundle.totalAssetCount + ")";
        }
        
        //로딩된 에셋으로 씬 변경
        if (assetBundle.loadEnd) {
            // This is reached on each Update once loadEnd is true.
            Application.LoadLevel("IntroScene");
        }
	}
}
