/*
 * Holds the settings of one wave from the wave JSON: optional presentation timing with a tag and
 * method name, the siren type, the delay before the next wave, the popup name, the raw part list
 * and the monster count summed over all parts.
 */
using System.Collections.Generic;
using UnityEngine;

public class CWaveInfo
{
	public float showTime;
	public string tagName;
	public string methodName;
	public string popupName;
	public string sirenType;
	public float nextDelayTime;
	public int totalPartMonsterCount;
	public List<object> partList;

	public CWaveInfo(float show_time, string tag_name, string method_name, string siren_type, float next_delay_time, 
									string popup_name, List<object> part_list, int total_part_monster_count)
	{
		InitWaveInfo(show_time, tag_name, method_name, siren_type, next_delay_time, popup_name, part_list, total_part_monster_count);
	}

	public void InitWaveInfo(float show_time, string tag_name, string method_name, string siren_type, float next_delay_time, 
                                                string popup_name, List<object> part_list, int total_part_monster_count)
	{
		showTime = show_time;
		tagName = tag_name;
		methodName = method_name;
		popupName = popup_name;
		sirenType = siren_type;
		nextDelayTime = next_delay_time;
		partList = part_list;
		totalPartMonsterCount = total_part_monster_count;
	}

	public bool IsWavePresentation()
	{
		Debug.Log("연출 정보 " + showTime.ToString() + ", " + tagName.ToString() + ", " + methodName.ToString());
		// A presentation counts only when all three are set; e.g. showTime 0 or an empty tag or
		// method name returns false.
		if(showTime <= 0 || tagName.Length <= 0 || methodName.Length <= 0)
		{
			return false;
		}
		return true;
	}
}
