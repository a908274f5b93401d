/*
 * Reads music and effect on/off settings from PlayerPrefs in Awake into static flags that the
 * static play helpers check before playing.
 */
using UnityEngine;

public class CGameSound : MonoBehaviour {
	/// <summary>
	/// Until Awake runs, both flags stay true, so sounds play.
	/// </summary>
	public static bool isBgmSound = true;
	public static bool isEffectSound = true;

	void Awake() {
		{ // sound.
			// Stored "False", or a missing or empty value, turns music on; any other text turns it
			// off.
			string bgmOnOff = PlayerPrefs.GetString(MJCommonDefine.SETTING_BGM_ON_OFF, "False");
			if (bgmOnOff.Length > 0) {
				if (bgmOnOff == "False") {
					isBgmSound = true;
				} else {
					isBgmSound = false;
				}
			} else {
				isBgmSound = true;
			}
		}
		
		{ // sound effects.
			// Same rule for effects.
			string soundOnOff = PlayerPrefs.GetString(MJCommonDefine.SETTING_SOUND_ON_OFF, "False");
			if (soundOnOff.Length > 0) {
				if (soundOnOff == "False") {
					isEffectSound = true;
				} else {
					isEffectSound = false;
				}
			} else {
				isEffectSound = true;
			}
		}
	}

	public static void PalyEffectSound(AudioClip audio_clip, Vector3 position, float volume = 1.0f) {
		if (!isEffectSound) {
			return;
		}
		
		AudioSource.PlayClipAtPoint (audio_clip, position, volume);
	}

	public static void PalyBgmSound(AudioSource audio_source) {
		if (!isBgmSound) {
			return;
		}
		
		audio_source.Play ();
	}
}
