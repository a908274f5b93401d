using UnityEngine;

/// <summary>
/// Loads the game's assets by their Resources path. Every asset ships with the game, so there is
/// nothing to download: Load hands on to Resources.Load (null when the asset is missing), and the
/// loading screen's counters show a finished load at once.
/// </summary>
public class CAssetbundle : MonoBehaviour {

	public float progress = 0f;					// 0..1, 0이면 에셋 확인 중
	public int assetCount = 0;					// 받은 에셋 수
	public int totalAssetCount = 0;				// 받을 에셋 수
	public bool loadEnd = false;				// 로딩 끝

	void Start ()
	{
		progress = 1f;
		loadEnd = true;
	}

	public static Object Load(string path)
	{
		return Resources.Load(path);
	}

	public static T Load<T>(string path) where T : Object
	{
		return Resources.Load<T>(path);
	}
}
