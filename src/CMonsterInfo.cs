/*
 * Plain data record for one monster type, filled by CMonsterInfoLoader with the hit points already
 * chosen for the current difficulty.
 */
using UnityEngine;

public class CMonsterInfo {

	public string monsterName;
	public int level;
	/// <summary>
	/// Holds the single difficulty-specific value picked by the loader, parsed as an int and
	/// widened to float.
	/// </summary>
	public float hp;
	public float speed;
	public int cost;
	public int lifeValue;
	public string moveType;

	public CMonsterInfo(string name, int level, float hp, float speed, int cost, int life_value, string move_type)
	{
		monsterName = name;
		this.level = level;
		this.hp = hp;
		this.speed = speed;
		this.cost = cost;
		this.lifeValue = life_value;
		this.moveType = move_type;
	}

}
