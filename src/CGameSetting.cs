using UnityEngine;

/// <summary>
/// Acts on the player's settings from the settings screen (CSettingMgr).
/// </summary>
public class CGameSetting
{
	/// <summary>
	/// Vibrates the device unless vibration is turned off. CSettingMgr stores the off flag as
	/// "True"/"False"; a missing key counts as on.
	/// </summary>
	public static void DoVibration()
	{
		string vibrationOnOff = PlayerPrefs.GetString(MJCommonDefine.SETTING_VIBRATION_ON_OFF, "false");

		bool vibrationOff;
		if (bool.TryParse(vibrationOnOff, out vibrationOff) && vibrationOff) {
			return;
		}

		Handheld.Vibrate();
	}
}
