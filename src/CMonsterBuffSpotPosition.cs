/*
 * Marks a spot where a buff item appears. InitBuffItem loads the prefab for the given buff name
 * from Resources and places it at this object's position; the created object isn't kept.
 */
using UnityEngine;

public class CMonsterBuffSpotPosition : MonoBehaviour {

    public string buffName;

    protected Object buffItemPrefab;
    protected GameObject buffItemObject;

    private void Start () {

	}

	private void Update () {
	
	}

    public void InitBuffItem(string buff_name)
    {
        Debug.Log( "buff name : " + buff_name );

        buffItemPrefab = Resources.Load( CCommonDefine.GetMonsterBuffItemPrefabPath( buff_name ) );

        Object.Instantiate( buffItemPrefab
                            , this.transform.position
                            , Quaternion.identity
        );
    }
}
