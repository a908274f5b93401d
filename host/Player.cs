// The host's player: builds each scene's root objects when the game loads it and runs the typed commands
// (tap, touch, drag, gui, send, type, key escape, wait, show, quit) against the engine stand-in.
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;

public class Player
{
	public const string FirstScene = "LoadingScene";
	public bool Quit { get; private set; }
	int loadedFrame = -1;

	public Player(string apiAddress)
	{
		EngineLoop.Reset();
		System.Globalization.CultureInfo.DefaultThreadCurrentCulture = System.Globalization.CultureInfo.InvariantCulture;
		System.Globalization.CultureInfo.CurrentCulture = System.Globalization.CultureInfo.InvariantCulture;
		MJCommonDefine.API_ADDR = apiAddress.EndsWith("/") ? apiAddress : apiAddress + "/";
		EngineLoop.SceneBuilder = level => { Scenes.Build(level); loadedFrame = Time.frameCount; };
		Application.QuitHandler = () => Quit = true;
		Application.LoadLevel(FirstScene);
		// the loading scene loads the bundle, then the intro opens
		EngineLoop.Run(0.5f);
	}

	/// <summary>Runs one command line; unknown commands are reported, not thrown.</summary>
	public void Execute(string line)
	{
		string[] words = line.Trim().Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0 || words[0].StartsWith("#")) return;
		string rest = words.Length > 1 ? words[1] : "";
		switch (words[0])
		{
			case "tap": Tap(rest); break;
			case "touch": { float[] p = Numbers(rest, 2); Input.QueueTouch(p[0], p[1]); EngineLoop.Step(); break; }
			case "drag":
				{
					float[] p = Numbers(rest, 4);
					Input.QueueDrag(p[0], p[1], p[2], p[3]);
					while (Input.Pending) EngineLoop.Step();
					EngineLoop.Step();
					break;
				}
			case "gui": GUI.Press(rest); EngineLoop.Step(); break;
			case "send": Send(rest); break;
			case "type": Type(rest); break;
			case "key":
				if (rest.Trim().ToLower() == "escape") { Input.QueueKey(KeyCode.Escape); EngineLoop.Step(); }
				else Console.WriteLine("unknown key: " + rest);
				break;
			case "wait": EngineLoop.Run(float.Parse(rest, CultureInfo.InvariantCulture)); break;
			case "show": Console.Write(Show(rest.Trim())); break;
			case "quit": Quit = true; break;
			default: Console.WriteLine("unknown command: " + words[0]); break;
		}
		// Unity runs a loaded scene's Start, and that of what those Starts make, before any input
		if (loadedFrame == Time.frameCount)
			for (int i = 0; i < 10 && (i == 0 || EngineLoop.StartPending); i++) EngineLoop.Step();
	}

	static float[] Numbers(string text, int count)
	{
		string[] parts = text.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		float[] values = new float[count];
		for (int i = 0; i < count; i++) values[i] = float.Parse(parts[i], CultureInfo.InvariantCulture);
		return values;
	}

	/// <summary>An active object by path from a root ("UI Root/Panel/Button") or by name; "Name#2" is the
	/// second active object of that name at that place, for objects that share a name.</summary>
	public static GameObject Find(string path)
	{
		GameObject go = Lookup(path);
		if (go == null) Console.WriteLine("no active object: " + path);
		return go;
	}

	static GameObject Lookup(string path)
	{
		if (!path.Contains("#")) return GameObject.Find(path);
		string[] parts = path.Split('/');
		System.Collections.Generic.IEnumerable<Transform> level = UnityEngine.Object.FindObjectsOfType<GameObject>().Where(g => g.transform.parent == null).Select(g => g.transform);
		Transform found = null;
		foreach (string part in parts)
		{
			int hash = part.LastIndexOf('#');
			string name = hash < 0 ? part : part.Substring(0, hash);
			int index = hash < 0 ? 1 : int.Parse(part.Substring(hash + 1));
			found = level.Where(t => t.name == name && t.gameObject.activeInHierarchy).Skip(index - 1).FirstOrDefault();
			if (found == null) return null;
			level = found.Cast<Transform>();
		}
		return found.gameObject;
	}

	void Tap(string path)
	{
		GameObject go = Find(path.Trim());
		if (go == null) return;
		go.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
		go.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
		go.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
		go.SendMessage("OnMouseUpAsButton", SendMessageOptions.DontRequireReceiver);
		EngineLoop.Step();
	}

	// send <path> <method> [text]: the path may hold spaces, so the method is the first word
	// after the longest prefix that names an active object.
	void Send(string rest)
	{
		string[] words = rest.Split(' ');
		for (int n = words.Length - 1; n >= 1; n--)
		{
			GameObject go = Lookup(string.Join(" ", words, 0, n));
			if (go == null) continue;
			string method = words[n];
			if (n + 1 < words.Length) go.SendMessage(method, string.Join(" ", words, n + 1, words.Length - n - 1));
			else go.SendMessage(method);
			EngineLoop.Step();
			return;
		}
		Console.WriteLine("no active object in: " + rest);
	}

	// type <path> <text>: the longest prefix that names an active object with a UIInput.
	void Type(string rest)
	{
		string[] words = rest.Split(' ');
		for (int n = words.Length; n >= 1; n--)
		{
			GameObject go = Lookup(string.Join(" ", words, 0, n));
			UIInput input = go != null ? go.GetComponent<UIInput>() : null;
			if (input == null) continue;
			input.value = string.Join(" ", words, n, words.Length - n);
			if (input.label != null) input.label.text = input.value;
			EngineLoop.Step();
			return;
		}
		Console.WriteLine("no input in: " + rest);
	}

	/// <summary>The active object tree, with each label's text, each sprite's name and a camera's place.</summary>
	public static string Show(string path)
	{
		StringBuilder text = new StringBuilder();
		if (path != "")
		{
			GameObject go = Find(path);
			if (go != null) Describe(go.transform, 0, text);
			return text.ToString();
		}
		foreach (GameObject root in UnityEngine.Object.FindObjectsOfType<GameObject>())
			if (root.transform.parent == null) Describe(root.transform, 0, text);
		return text.ToString();
	}

	static void Describe(Transform t, int depth, StringBuilder text)
	{
		if (!t.gameObject.activeSelf) return;
		text.Append(new string(' ', depth * 2)).Append(t.name);
		UILabel label = t.GetComponent<UILabel>();
		if (label != null) text.Append(" \"").Append(label.text).Append('"');
		UISprite sprite = t.GetComponent<UISprite>();
		if (sprite != null) text.Append(" [").Append(sprite.spriteName).Append(']');
		UI2DSprite sprite2D = t.GetComponent<UI2DSprite>();
		if (sprite2D != null && sprite2D.sprite2D != null) text.Append(" [").Append(sprite2D.sprite2D.name).Append(']');
		if (t.GetComponent<Camera>() != null) text.Append(" at (").Append(t.position.x.ToString("0.##")).Append(", ").Append(t.position.y.ToString("0.##")).Append(')');
		text.AppendLine();
		foreach (Transform child in t) Describe(child, depth + 1, text);
	}
}
