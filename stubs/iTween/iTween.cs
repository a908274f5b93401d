// Stand-in for the iTween plug-in: paths are straight segments between nodes; iTweenPath components
// register their named node lists for GetPath.
using System.Collections.Generic;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public static float PathLength(Vector3[] path)
	{
		float length = 0f;
		for (int i = 1; i < path.Length; i++) length += Vector3.Distance(path[i - 1], path[i]);
		return length;
	}

	/// <summary>Puts the object at that fraction (0..1) of the path's length.</summary>
	public static void PutOnPath(GameObject target, Vector3[] path, float percent)
	{
		target.transform.position = PointOnPath(path, percent);
	}

	public static Vector3 PointOnPath(Vector3[] path, float percent)
	{
		if (path.Length == 1) return path[0];
		float left = Mathf.Clamp01(percent) * PathLength(path);
		for (int i = 1; i < path.Length; i++)
		{
			float segment = Vector3.Distance(path[i - 1], path[i]);
			if (left <= segment && segment > 0f) return Vector3.Lerp(path[i - 1], path[i], left / segment);
			left -= segment;
		}
		return path[path.Length - 1];
	}
}

public class iTweenPath : MonoBehaviour
{
	static readonly Dictionary<string, iTweenPath> paths = new Dictionary<string, iTweenPath>();
	public string pathName = "";
	public List<Vector3> nodes = new List<Vector3>();

	void OnEnable() { paths[pathName.ToLower()] = this; }
	void OnDisable() { if (paths.TryGetValue(pathName.ToLower(), out iTweenPath p) && p == this) paths.Remove(pathName.ToLower()); }

	/// <summary>The nodes of the active path of that name, or null.</summary>
	public static Vector3[] GetPath(string requestedName)
	{
		return paths.TryGetValue(requestedName.ToLower(), out iTweenPath p) && p ? p.nodes.ToArray() : null;
	}
}
