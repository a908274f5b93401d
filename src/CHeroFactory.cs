/*
 * Spawns the stage hero. CreateHero loads the hero prefab from an asset bundle using the stage
 * hero's name and instantiates it at the hero-1 position, parented to that position. It then
 * registers the hero for cancel notifications under hero-1 and marks the position as occupied.
 * GetHeroObject returns the instance created last, or null if CreateHero has not run.
 */
using UnityEngine;

public class CHeroFactory : MonoBehaviour {

	protected Object heroPrefab;
	
	protected CPositionFactory positionFactory;
	protected GameObject heroOjbect;
	protected CPosition heroPosition;

	protected CCancelNotificationCenter notificationCenter;
	
	private void Awake() {
		notificationCenter = GameObject.Find("GameModules").GetComponent<CCancelNotificationCenter>();
	}

	// Use this for initialization
	private void Start () {
	
	}
	
	// Update is called once per frame
	private void Update () {
	
	}

	public GameObject GetHeroObject() {
		return this.heroOjbect;
	}
	
	public void CreateHero() {
		CStageInfo stage_info = GameObject.Find("GameStageInfo").GetComponent<CStageInfo>();
		
		string hero_name = stage_info.stageHeroInfo.heroName;

		string file_path = CCommonDefine.GetStageHeroPrefabFilePath(hero_name);
		
		heroPrefab = CAssetbundle.Load(file_path);
		
		positionFactory = GameObject.Find("GameModules").GetComponent<CPositionFactory>();		
		heroPosition = positionFactory.GetHeroPosition("hero-1").GetComponent<CPosition>();
		
		// The hero is placed 2 units lower on z than the position marker, so a marker at z 0 puts
		// the hero at z -2.
		Vector3 position_new = new Vector3(heroPosition.gameObject.transform.position.x, heroPosition.gameObject.transform.position.y, heroPosition.gameObject.transform.position.z - 2.0f);
		
		heroOjbect = (GameObject)Instantiate(heroPrefab, position_new, Quaternion.identity);
		heroOjbect.transform.parent = heroPosition.transform;
		
		notificationCenter.RegisteCancelNotification("hero-1", heroOjbect);
		
		heroPosition.SetNotEmpty();
	}
}
