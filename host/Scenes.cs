// The scenes: no Unity scene file is written. Each scene's root objects are views in
// Resources/Scenes/<scene name>/ (one view per root, named after the root); the host instantiates
// them when the game loads that scene. Scene names are matched without case ("menuScene" = "MenuScene").
// A root that an object kept by DontDestroyOnLoad already stands for ("GameInfo", "Request") is not
// built twice; once the game destroys it (logout), the scene builds it again.
using System;
using System.IO;
using System.Linq;
using UnityEngine;

public static class Scenes
{
	public static void Build(string name)
	{
		string folder = Directory.GetDirectories(Path.Combine(Resources.Root, "Scenes"))
			.FirstOrDefault(d => string.Equals(Path.GetFileName(d), name, StringComparison.OrdinalIgnoreCase));
		if (folder == null)
		{
			Debug.LogError("no scene " + name);
			return;
		}
		// every root exists before the first Awake, as when Unity loads a scene
		EngineLoop.HoldWake = true;
		foreach (string file in Directory.GetFiles(folder, "*.json").OrderBy(f => f, StringComparer.Ordinal))
		{
			string root = Path.GetFileNameWithoutExtension(file);
			if (GameObject.Find(root) != null) continue;
			GameObject view = (GameObject)Resources.Load("Scenes/" + Path.GetFileName(folder) + "/" + root, typeof(GameObject));
			UnityEngine.Object.Instantiate(view).name = root;
		}
		EngineLoop.ReleaseWake();
	}
}
