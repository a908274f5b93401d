/*
 * Returns a tree person's description popup prefab, checking the name-keyed map first and
 * otherwise loading it from Resources; a loaded prefab is not added to the map.
 */
using UnityEngine;
using System.Collections.Generic; //Dictionary를 쓰기위한 선언

public class CDescriptionPopupRepository : MonoBehaviour
{
    protected SortedDictionary<string, Object> treePeopleDescPopupMap;
    
    protected void Awake()
    {
        treePeopleDescPopupMap = new SortedDictionary<string, Object>();
    }
    
    public Object GetTreePeopleDescriptionPopupPrefab(string treepeople_name)
    {
        if(treePeopleDescPopupMap.ContainsKey(treepeople_name))
        {
            return treePeopleDescPopupMap[treepeople_name];
        }
        return Resources.Load(CCommonDefine.GetTreePeopleDescriptionPopupPrefabPath(treepeople_name));
    }
    
}
