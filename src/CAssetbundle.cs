using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The game's asset bundle. Intro/Datas/assetinfo lists what the bundle holds under
/// "asset_resource_path": each key is an asset's Resources path, or a folder when it ends in "/".
/// On the loading screen the listed entries load one per frame (progress, assetCount of
/// totalAssetCount, then loadEnd). Load gives the asset at a listed path, and null for a path the
/// bundle does not hold.
/// </summary>
public class CAssetbundle : MonoBehaviour {

	public float progress = 0f;					// 0..1, 0이면 에셋 확인 중
	public int assetCount = 0;					// 받은 에셋 수
	public int totalAssetCount = 0;				// 받을 에셋 수
	public bool loadEnd = false;				// 로딩 끝

	static List<string> bundlePaths;
	static Dictionary<string, Object> loaded = new Dictionary<string, Object>();

	void Start ()
	{
		totalAssetCount = BundlePaths().Count;
	}

	// 프레임마다 에셋 하나씩 로드
	void Update ()
	{
		if (loadEnd) {
			return;
		}
		if (assetCount < totalAssetCount) {
			string path = bundlePaths[assetCount];
			if (!path.EndsWith("/")) {
				Load(path);
			}
			assetCount++;
		}
		progress = totalAssetCount == 0 ? 1f : (float)assetCount / totalAssetCount;
		loadEnd = assetCount >= totalAssetCount;
	}

	static List<string> BundlePaths()
	{
		if (bundlePaths == null) {
			TextAsset info = (TextAsset)Resources.Load("Intro/Datas/assetinfo", typeof(TextAsset));
			Dictionary<string, object> infoDict = (Dictionary<string, object>)CMiniJSON.Json.Deserialize(info.text);
			bundlePaths = new List<string>(((Dictionary<string, object>)infoDict["asset_resource_path"]).Keys);
		}
		return bundlePaths;
	}

	static bool Holds(string path)
	{
		foreach (string entry in BundlePaths()) {
			if (entry == path || entry.EndsWith("/") && path.StartsWith(entry)) {
				return true;
			}
		}
		return false;
	}

	public static Object Load(string path)
	{
		return Load<Object>(path);
	}

	public static T Load<T>(string path) where T : Object
	{
		if (!Holds(path)) {
			return null;
		}
		string key = typeof(T).Name + ":" + path;
		if (!loaded.ContainsKey(key) || loaded[key] == null) {
			loaded[key] = Resources.Load(path, typeof(T));
		}
		return loaded[key] as T;
	}
}
