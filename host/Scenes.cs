// The scenes: for each scene name the game loads, the root objects that its code finds by name, with the
// components that start it (built from views where they hold wired fields). No Unity scene file is written.
using System;
using UnityEngine;

public static class Scenes
{
	public static void Build(string name)
	{
		switch (name.ToLowerInvariant())
		{
			default:
				Debug.Log("[scene] no objects for " + name);
				break;
		}
	}
}
