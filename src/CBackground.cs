using System.Collections;
using UnityEngine;

public class CBackground : MonoBehaviour
{
    protected CStageInfo stageInfo;
    protected AudioSource audioSource;//반복재생을 위한 오디오
    public CCommonDefine.STAGE_TYPE stageType;
    protected Object effectPrefab;//각 씬에 만들고 싶은 이펙트

    private void Awake()
    {
        audioSource = GetComponent<AudioSource>();
    }

    // Use this for initialization            
    void Start()
    {
        stageInfo = GameObject.Find("GameStageInfo").GetComponent<CStageInfo>();

        // The effect is chosen by stageId while the music follows the stageType field, so the two
        // can disagree.
        string background_effect_prefab_path = CCommonDefine.GetBackgroundEffectPrefabPath(stageInfo.stageId);
        effectPrefab = Resources.Load(background_effect_prefab_path);
        GameObject effect = (GameObject)Instantiate(effectPrefab, new Vector3(0, 0, 0), Quaternion.identity);
        effect.transform.parent = transform;

        StartCoroutine("PlayBackgroundMusic");
    }


    public void StopBackgroundMusic()
    {
        StopCoroutine("PlayBackgroundMusic");
        audioSource.Stop();
    }

    //몬스터가 나오기 전작업들...
    //대기시간을 가진다
    IEnumerator PlayBackgroundMusic()
    {
        // Music starts one second after Start, unless StopBackgroundMusic comes first.
        yield return new WaitForSeconds(1.0f);//시간설정 바꾸고싶으면 여기서 하면 됨.

        string background_music_path = CCommonDefine.GetBackgroundMusicPath(stageType);
        Debug.Log("background music path : " + background_music_path);
        audioSource.clip = (AudioClip)CAssetbundle.Load(background_music_path); 
        CGameSound.PalyBgmSound(audioSource);
    }

    // Update is called once per frame
    void Update()
    {
    }

}
