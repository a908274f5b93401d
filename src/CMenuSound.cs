/*
 * Plays looping menu music from a clip loaded through CAssetbundle, on an AudioSource added at
 * start; the public play and stop methods let other code toggle it.
 */
using UnityEngine;


public class CMenuSound : MonoBehaviour {
    public AudioSource bgmGameAudioSource;

    // Use this for initialization
    void Start () {
        bgmGameAudioSource = gameObject.AddComponent<AudioSource>();
        bgmGameAudioSource.clip = (AudioClip)CAssetbundle.Load(MJCommonDefine.SOUND_MENU_MAP);
        bgmGameAudioSource.volume = 1f;
        bgmGameAudioSource.loop = true;

        // Music starts only when the stored setting parses to false, which is also the default
        // when nothing is stored.
        string bgmState = PlayerPrefs.GetString(MJCommonDefine.SETTING_BGM_ON_OFF, "false");
        if(bool.Parse(bgmState) == false)
        {
            playBgmGameAudioSource();
        }
    }

    // Update is called once per frame
    void Update () {
    }

    public void playBgmGameAudioSource()
    {
        Debug.Log ("playBgmGameAudioSource");
        bgmGameAudioSource.Play();
    }

    public void stopBgmGameAudioSource()
    {
        Debug.Log ("stopBgmGameAudioSource");
        bgmGameAudioSource.Stop();
    }
}
