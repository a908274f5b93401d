/*
 * Enumerates achievement kinds; PlayPoint is currently its only member.
 */
using UnityEngine;

public enum AchievementType
{
	PlayPoint
}
