// Stand-in for Unity's assets and the components that only hold them: TextAsset, Sprite,
// Material, AudioClip (blank placeholders for the missing art), Animator (parameters and state name only,
// no clips), AudioSource, renderers and the orthographic Camera.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class TextAsset : Object
	{
		public string text { get; internal set; } = "";
		public override string ToString() { return text; }
	}

	public class Sprite : Object
	{
		public Rect rect { get; internal set; } = new Rect(0, 0, 100, 100);
	}

	public class Material : Object
	{
		public Color color { get; set; } = Color.white;
	}

	public class AudioClip : Object
	{
		/// <summary>
		/// Fixed at one second here; Unity gives the clip's real duration.
		/// </summary>
		public float length { get { return 1f; } }
	}

	public class AudioListener : Behaviour
	{
		public static float volume { get; set; } = 1f;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip { get; set; }
		public bool loop { get; set; }
		public bool playOnAwake { get; set; } = true;
		public float volume { get; set; } = 1f;
		public bool isPlaying { get; private set; }
		/// <summary>
		/// No sound plays, and isPlaying stays true until Stop or Pause, whereas Unity clears it
		/// when a non-looping clip ends.
		/// </summary>
		public void Play() { isPlaying = clip != null; }
		public void Stop() { isPlaying = false; }
		public void Pause() { isPlaying = false; }
		/// <summary>
		/// Does nothing here; Unity plays the clip on a temporary object it creates.
		/// </summary>
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume = 1f) { }
	}

	public struct AnimatorStateInfo
	{
		internal string stateName;
		public bool IsName(string name) { return stateName == name; }
	}

	public class Animator : Behaviour
	{
		readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
		public string currentState = "";
		public float speed { get; set; } = 1f;

		// A trigger moves straight to the state of the same name: no clips play here.
		public void SetTrigger(string name) { parameters[name] = true; currentState = name; }
		public void Play(string stateName) { currentState = stateName; }
		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) { return new AnimatorStateInfo { stateName = currentState }; }
	}

	public class Renderer : Component
	{
		Material material0;
		public bool enabled { get; set; } = true;
		public string sortingLayerName { get; set; } = "Default";
		public int sortingOrder { get; set; }
		public Material material { get { return material0 ?? (material0 = new Material { name = name }); } set { material0 = value; } }
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite { get; set; }
		public Color color { get; set; } = Color.white;
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class Camera : Behaviour
	{
		public float orthographicSize { get; set; } = 5f;
		public float fieldOfView { get; set; } = 60f;
		public bool orthographic { get; set; } = true;
		public bool isOrthoGraphic { get { return orthographic; } set { orthographic = value; } }

		/// <summary>The enabled camera tagged "MainCamera".</summary>
		public static Camera main
		{
			get
			{
				foreach (GameObject g in GameObject.FindGameObjectsWithTag("MainCamera"))
				{
					Camera c = g.GetComponent<Camera>();
					if (c != null && c.enabled) return c;
				}
				return null;
			}
		}

		/// <summary>
		/// Orthographic math is used even when orthographic is false, and the camera's rotation is
		/// ignored, unlike Unity.
		/// </summary>
		float UnitsPerPixel { get { return 2f * orthographicSize / Screen.height; } }
		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3(c.x + (p.x - Screen.width / 2f) * UnitsPerPixel, c.y + (p.y - Screen.height / 2f) * UnitsPerPixel, c.z + p.z);
		}
		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3((p.x - c.x) / UnitsPerPixel + Screen.width / 2f, (p.y - c.y) / UnitsPerPixel + Screen.height / 2f, p.z - c.z);
		}
	}
}
