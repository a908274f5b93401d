using UnityEngine;

/// <summary>
/// A short message over the screen. There is no toast view here, so the text goes to the log.
/// </summary>
public class CUnityToast
{
	/// <summary>
	/// pos is where the toast would show; callers pass (0, 0).
	/// </summary>
	public static void UnityToast(string message, Vector2 pos)
	{
		Debug.Log("[toast] " + message);
	}
}
