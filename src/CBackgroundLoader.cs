/*
 * In Start, this builds a background prefab path from the stage id, loads it through CAssetbundle,
 * instantiates it at the origin and parents it under GameObjects. GameStageInfo, with a
 * CStageInfo, must exist by then.
 */
using UnityEngine;

public class CBackgroundLoader : MonoBehaviour 
{
    protected CStageInfo stageInfo;
    protected Object backgroundPrefab;

	// Use this for initialization
	void Start () 
    {
        stageInfo = GameObject.Find("GameStageInfo").GetComponent<CStageInfo>();

        string background_prefab_path = CCommonDefine.GetBackgroundPrefabPath(stageInfo.stageId);
        Debug.Log("background prefab path : " + background_prefab_path);
        backgroundPrefab = CAssetbundle.Load(background_prefab_path);
        GameObject bg = (GameObject)Instantiate(backgroundPrefab, new Vector3(0, 0, 0), Quaternion.identity);

        bg.transform.parent = GameObject.Find("GameObjects").transform;

	}
	
	// Update is called once per frame
	void Update () 
    {
	}
}
