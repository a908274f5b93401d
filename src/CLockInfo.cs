/// <summary>
/// Plain data pair of a lock duration and the name of its effect prefab.
/// </summary>
public class CLockInfo
{
	public float lockTime;						// 잠금 시간
	public string lockEffectPrefabName;			// 이펙트 프리팹 이름 
	
	public CLockInfo()
	{
		
	}
	public CLockInfo(float lock_time, string lock_effect_prefab_name)
	{
		lockTime = lock_time;
		lockEffectPrefabName = lock_effect_prefab_name;
	}
}
