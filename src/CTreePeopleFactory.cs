/*
 * Owns the tree-people prefabs, places instances on positions and tracks one instance per position
 * id. Awake looks up components on "GameModules" and creates the maps. Start loads the four
 * prefabs from the asset bundle and registers only those that loaded, so a build before Start
 * finds no prefab. CreateTreePeople registers each instance with the cancel notification center
 * under "positionId-name" and in treePeopleMap, and marks the position not empty. RemoveTreePeople
 * undoes those steps.
 */
using UnityEngine;
using System.Collections.Generic;

public class CTreePeopleFactory : MonoBehaviour {
	
	// awake
	protected GameObject gameModules = null;

	protected CCancelNotificationCenter notificationCenter;
	protected CPositionFactory positionFactory = null;
	/// <summary>
	/// Holds only names whose asset bundle load returned non-null.
	/// </summary>
	protected Dictionary<string, Object> treePeoplePrefabMap;
	/// <summary>
	/// One live instance per occupied position id.
	/// </summary>
	protected Dictionary<string, GameObject> treePeopleMap;
	
	private Object indianBoyPrefab = null;
	private Object toyaPrefab = null;
	private Object ivyGirlPrefab = null;
	private Object redFoxPrefab = null;
		
	void Awake () {
		
		gameModules = GameObject.Find ("GameModules");
		notificationCenter = gameModules.GetComponent<CCancelNotificationCenter> ();
		
		positionFactory = GameObject.Find ("GameModules").GetComponent<CPositionFactory>();
		
		treePeoplePrefabMap = new Dictionary<string, Object> ();
		treePeopleMap = new Dictionary<string, GameObject> ();
		
	}
	
	// Use this for initialization
	void Start () {
		
		indianBoyPrefab = CAssetbundle.Load(CCommonDefine.INDIANBOY_PREFAB_PATH);
		
		toyaPrefab = CAssetbundle.Load(CCommonDefine.TOYA_PREFAB_PATH);
		ivyGirlPrefab = CAssetbundle.Load(CCommonDefine.IVYGIRL_PREFAB_PATH);
		redFoxPrefab = CAssetbundle.Load(CCommonDefine.REDFOX_PREFAB_PATH);
		
		if (indianBoyPrefab != null) 
		{
			treePeoplePrefabMap.Add ("IndianBoy", indianBoyPrefab);
		}
		
		if (toyaPrefab != null) 
		{
			treePeoplePrefabMap.Add ("Toya", toyaPrefab);
		}
		
		if (ivyGirlPrefab != null) 
		{
			treePeoplePrefabMap.Add ("IvyGirl", ivyGirlPrefab);
		}
		
		if (redFoxPrefab != null) 
		{
			treePeoplePrefabMap.Add ("RedFox", redFoxPrefab);
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	/// <summary>
	/// An unregistered name throws KeyNotFoundException at the indexer, before the null check.
	/// </summary>
	public bool CreateTreePeople(string treepeople_name, string position_id)
	{
		GameObject position = positionFactory.GetTreePeoplePosition (position_id);

		Object treePeoplePrefab = treePeoplePrefabMap [treepeople_name];
		if (treePeoplePrefab == null) {
			return false;
		}

		GameObject treePeople;
		// Places the instance 2 units toward negative z from the position and parents it, so it
		// follows the position's transform.
		Vector3 newPosition = new Vector3(position.gameObject.transform.position.x, position.gameObject.transform.position.y, position.gameObject.transform.position.z - 2.0f);
		treePeople = (GameObject)GameObject.Instantiate (treePeoplePrefab, newPosition, Quaternion.identity);
		treePeople.transform.parent = position.transform;
		treePeople.SendMessage ("SetPositionId", position_id);
		
		
		// Example: position "3" and name "Toya" give "3-Toya". RemoveTreePeople rebuilds this key
		// from the instance's unitName, so unitName must match the name used here.
		string key = position_id + "-" + treepeople_name;
		notificationCenter.RegisteCancelNotification(key, treePeople);
		
		// Add throws ArgumentException if the position already holds one. CTreePeoplePosition
		// refuses to open the create menu while isNotEmpty is set.
		treePeopleMap.Add (position_id, treePeople);

		if (treePeople == null) 
		{
			return false;
		}
		
		position.SendMessage ("SetNotEmpty");
		
		return true;
	}

	public void RemoveTreePeople(string position_id)
	{
		// Throws KeyNotFoundException when no tree-people is recorded at the position.
		GameObject treePeople = treePeopleMap [position_id];
		CTreePeople treePeopleInfo = treePeople.GetComponent<CTreePeople> ();

		string key = position_id + "-" + treePeopleInfo.unitName;
		notificationCenter.SendMessage ("RemoveCancelNotification", key);

		bool ret = treePeopleMap.Remove (position_id);
		// Unity's bool conversion is false for a destroyed object. The instance is destroyed
		// through its own DoDestroy, and only when the map entry was actually removed.
		if (treePeople && ret) 
		{
			treePeople.SendMessage("DoDestroy");
		}

		GameObject position = positionFactory.GetTreePeoplePosition (position_id);
		position.SendMessage ("SetEmpty");
	}
	
	public GameObject FindTreePeople(string position_id)
	{
		GameObject treePeople = treePeopleMap [position_id];
		// A stored instance that was destroyed compares equal to null, so callers get null. A
		// position id that was never added throws instead.
		if (treePeople == null) 
		{
			return null;
		}
		
		return treePeople;
	}
	
	public Dictionary<string, GameObject> GetTreePeopleMap()
	{
		// Returns the live dictionary itself, so changes made by callers change the factory's
		// records.
		return treePeopleMap;
	}
}
