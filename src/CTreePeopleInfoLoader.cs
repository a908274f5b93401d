/*
 * Reads the tree-people data file once in Awake and builds one CTreePeopleInfo for each fixed
 * name. Awake of scene objects runs before any Start, so components that look this map up in Start
 * find it filled.
 */
using UnityEngine;
using System.Collections.Generic;


public class CTreePeopleInfoLoader : MonoBehaviour {

	public SortedDictionary<string, CTreePeopleInfo> treePeopleInfoMap;
	/// <summary>
	/// The JSON root must hold a key for each of these names, or loading throws
	/// KeyNotFoundException.
	/// </summary>
	protected string[] treePeopleNames = {"IndianBoy", "Toya", "IvyGirl", "RedFox"};

	// Use this for initialization
	void Awake () {
		LoadTreePeopleInfo(); 
	}
	
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void LoadTreePeopleInfo()
	{
		
		// A new map is made on each call, so calling again reloads from the file.
		treePeopleInfoMap = new SortedDictionary<string, CTreePeopleInfo> ();

		TextAsset textFile = (TextAsset)Resources.Load(CCommonDefine.TREEPEOPLE_INFO_DATAFILE_PATH, typeof(TextAsset));
		string jsonString = textFile.text;
		Dictionary<string, System.Object> jsonDic = (Dictionary<string, System.Object>)CMiniJSON.Json.Deserialize(jsonString);
		
		foreach(string name in treePeopleNames)
		{
			Dictionary<string, System.Object> treepeople_info_map = (Dictionary<string, System.Object>)jsonDic[name];
			CTreePeopleInfo treePeopleInfo = new CTreePeopleInfo(treepeople_info_map);
			treePeopleInfoMap.Add (name, treePeopleInfo);
		}
		
	}
}
