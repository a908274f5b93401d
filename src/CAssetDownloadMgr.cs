/*
 * In Awake, this parses the bundled assetinfo JSON text and stores its asset_server_url string and
 * asset_resource_path dictionary in static fields. A missing key or a different value type makes
 * the lookup or cast throw.
 */
using System.Collections.Generic;
using UnityEngine;

public class CAssetDownloadMgr : MonoBehaviour
{
    static Dictionary<string, object> assetListDict;//전체 에셋 정보
    static string url;//다운받을 서버 url
	// Use this for initialization
	void Awake () 
    {
        Debug.Log("ASSETS = Intro/Datas/assetinfo");
        TextAsset t = (TextAsset)Resources.Load("Intro/Datas/assetinfo", typeof(TextAsset));
        Dictionary<string, object> assetInfo = (Dictionary<string, object>)CMiniJSON.Json.Deserialize(t.text);
        url = (string)assetInfo["asset_server_url"];
        Debug.Log(assetInfo["asset_resource_path"]);
        assetListDict = (Dictionary<string, object>)assetInfo["asset_resource_path"];
	}
	
	void Start ()
    {
	}

    void Update()
    {
 
        
    }
}
