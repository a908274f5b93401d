/*
 * Looks up a hit-effect prefab by effect name, for monsters that spawn impact effects such as
 * Desert6.
 */
using UnityEngine;
using System.Collections.Generic;

public class CMonsterHitEffectRepository : MonoBehaviour {

	protected SortedDictionary<string, Object> hitEffectMap = null;

	public CMonsterHitEffectRepository()
	{

	}

	void Awake()
	{
		hitEffectMap = new SortedDictionary<string, Object> ();
	}

	public Object GetMonsterHitEffectPrefab(string effect_name)
	{
		// A map entry wins; otherwise the prefab is loaded from Resources at the path
		// CCommonDefine builds from the name.
		if (hitEffectMap.ContainsKey (effect_name) == true) {
			return hitEffectMap [effect_name];
		}

		return Resources.Load (CCommonDefine.GetShotHitEffectPrefab (effect_name));
	}

}
