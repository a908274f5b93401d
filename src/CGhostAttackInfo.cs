/*
 * Collects the inspector-set attack values into a single CAttackInfo when the component wakes,
 * with the target type fixed to hero. GetGhostAttackInfo returns that object.
 */
using UnityEngine;

public class CGhostAttackInfo : MonoBehaviour {

	public float colliderArea;
	public float damageValue;
	public string multiType;
	public float multiArea;   
    
	public string shotType;
	public float shotSpeed;
	public float shotTime;
    public float shotLifeTime;
    
    public string damageEffectType;
    public string damageEffectShowType;
    public string damageEffectPos;
    
    public float moveDelaySpeed;
    public float moveDelayTime;
    
    public float continueDamageTime;
    public float continueDamageCount;    
    public float continueDamageValue;
    
    public float addDamageTime;
    public float addDamageValue;
    
	public int criticalRandom;
	public float criticalDamage;
	
	protected CAttackInfo attackInfo;
	
	/// <summary>
	/// The fields are read only once here, so changes made after Awake do not reach the returned
	/// info.
	/// </summary>
	private void Awake() {

		attackInfo = new CAttackInfo(
			colliderArea,
			damageValue,
			multiType,
			multiArea,
			shotType,
			shotSpeed,
			shotTime,
			shotLifeTime,
			damageEffectType,
			damageEffectShowType,
			damageEffectPos,
			moveDelaySpeed,
			moveDelayTime,
			continueDamageTime,
			continueDamageCount,
			continueDamageValue,
			addDamageTime,
			addDamageValue,
			criticalRandom,
			criticalDamage,
			CCommonDefine.TARGET_TYPE_HERO
		);
	}

	// Update is called once per frame
	private void Update () {
	
	}
	
	public CAttackInfo GetGhostAttackInfo()
	{
		// Every call returns the same instance, so all callers share it.
		return attackInfo;
	}
}
