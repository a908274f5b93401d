// Stand-in for the NGUI widgets that the game touches: they keep their values (text, sprite names, sizes,
// alpha, slider and toggle values); nothing is drawn. A missing atlas answers every sprite with a blank one.
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIRect : MonoBehaviour
{
	public virtual float alpha { get; set; } = 1f;
}

public class UIWidget : UIRect
{
	public Color color = Color.white;
	public int width = 100;
	public int height = 100;
	public int depth;
	public override float alpha { get { return color.a; } set { color.a = value; } }
}

public class UILabel : UIWidget
{
	public string text = "";
}

public class UISprite : UIWidget
{
	public UIAtlas atlas;
	public string spriteName = "";
	public float fillAmount = 1f;
}

public class UI2DSprite : UIWidget
{
	public Sprite sprite2D;
}

public class UITexture : UIWidget { }

public class UIPanel : UIRect
{
	public int depth;
}

[Serializable]
public class UISpriteData
{
	public string name = "";
	public int width = 100;
	public int height = 100;
}

public class UIAtlas : MonoBehaviour
{
	public List<UISpriteData> spriteList = new List<UISpriteData>();

	public UISpriteData GetSprite(string name)
	{
		UISpriteData found = spriteList.Find(s => s.name == name);
		return found ?? new UISpriteData { name = name };
	}
}

public class UIInput : MonoBehaviour
{
	public UILabel label;
	public string value = "";
}

public class UIProgressBar : UIWidget
{
	public float value = 1f;
}

public class UISlider : UIProgressBar { }

public class UIToggle : MonoBehaviour
{
	public int group;				// not 0: the active toggles of one group act as radio buttons
	public bool optionCanBeNone;	// a tap may unset a group's set toggle
	public bool value;

	/// <summary>A tap flips a lone toggle; one of a group becomes the only one set (code sets value as it is).</summary>
	void OnClick()
	{
		if (group != 0 && value && !optionCanBeNone) return;
		value = !value;
		if (value && group != 0)
			foreach (UIToggle t in FindObjectsOfType<UIToggle>())
				if (t != this && t.group == group) t.value = false;
	}
}

public class UIGrid : MonoBehaviour
{

	/// <summary>Lays the children out in one column, in name order, as a sorted grid does.</summary>
	public void Reposition()
	{
		List<Transform> list = new List<Transform>();
		foreach (Transform child in transform)
			if (child.gameObject.activeSelf) list.Add(child);
		list.Sort((a, b) => string.CompareOrdinal(a.name, b.name));
		for (int i = 0; i < list.Count; i++) list[i].localPosition = new Vector3(0f, -200f * i, list[i].localPosition.z);
	}
}

public class DownloadTexture : MonoBehaviour
{
	public string url = "";
}

public class SpringPanel : MonoBehaviour
{
	public Vector3 target;

	/// <summary>Moves the panel to its target at once (no spring here).</summary>
	public static SpringPanel Begin(GameObject go, Vector3 pos, float strength)
	{
		SpringPanel sp = go.GetComponent<SpringPanel>() ?? go.AddComponent<SpringPanel>();
		sp.target = pos;
		go.transform.localPosition = pos;
		return sp;
	}
}

public static class Localization
{
	/// <summary>No translation table is shipped: a key stands for its text.</summary>
	public static string language = "Korean";
	public static string Get(string key) { return key; }
	public static bool Exists(string key) { return false; }
}
