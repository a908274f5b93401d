// Stand-in for UnityEngine.Input and the immediate-mode GUI, fed by the host's commands: a touch at a
// screen point lasts one frame, the back key one frame, a GUI button answers true once for its caption.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum KeyCode { None, Escape, Return, Space }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public int fingerId { get; set; }
		public Vector2 position { get; set; }
		public Vector2 deltaPosition { get; set; }
		public TouchPhase phase { get; set; }
	}

	public static class Input
	{
		static readonly Queue<List<Touch>> frames = new Queue<List<Touch>>();
		static List<Touch> current = new List<Touch>();
		static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
		static readonly HashSet<KeyCode> queuedKeys = new HashSet<KeyCode>();
		static bool down, up;

		public static Vector3 mousePosition { get; private set; }
		public static int touchCount { get { return current.Count; } }
		public static Touch GetTouch(int index) { return current[index]; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && down; }
		public static bool GetKeyDown(KeyCode key) { return keys.Contains(key); }

		/// <summary>A press and release at a screen point, seen in the next frame.</summary>
		public static void QueueTouch(float x, float y)
		{
			frames.Enqueue(new List<Touch> { new Touch { fingerId = -1, position = new Vector2(x, y), phase = TouchPhase.Began } });
		}
		/// <summary>A one-finger drag: a press, a move per frame, a release.</summary>
		public static void QueueDrag(float x1, float y1, float x2, float y2, int steps = 5)
		{
			frames.Enqueue(new List<Touch> { new Touch { position = new Vector2(x1, y1), phase = TouchPhase.Began } });
			Vector2 step = new Vector2((x2 - x1) / steps, (y2 - y1) / steps);
			for (int i = 1; i <= steps; i++)
				frames.Enqueue(new List<Touch> { new Touch { position = new Vector2(x1, y1) + step * i, deltaPosition = step, phase = TouchPhase.Moved } });
			frames.Enqueue(new List<Touch> { new Touch { position = new Vector2(x2, y2), phase = TouchPhase.Ended } });
		}
		public static void QueueKey(KeyCode key) { queuedKeys.Add(key); }
		public static bool Pending { get { return frames.Count > 0; } }

		internal static void Dispatch()
		{
			keys.UnionWith(queuedKeys);
			queuedKeys.Clear();
			current = frames.Count > 0 ? frames.Dequeue() : new List<Touch>();
			down = current.Exists(t => t.phase == TouchPhase.Began);
			// a touch is a press and a release in the same frame
			up = current.Exists(t => t.phase == TouchPhase.Ended) || current.Count == 1 && current[0].phase == TouchPhase.Began && current[0].fingerId == -1;
			if (current.Count > 0) mousePosition = current[0].position;
		}
		internal static void EndFrame() { keys.Clear(); current = new List<Touch>(); down = up = false; }
		internal static void Reset() { frames.Clear(); queuedKeys.Clear(); EndFrame(); }
	}

	public class GUIStyle { public int fontSize { get; set; } }
	public class GUISkin { public GUIStyle button { get; } = new GUIStyle(); }

	public static class GUI
	{
		static string pressed;
		public static Matrix4x4 matrix { get; set; } = Matrix4x4.identity;
		public static GUISkin skin { get; } = new GUISkin();

		/// <summary>Presses the button with that caption in the next OnGUI pass.</summary>
		public static void Press(string caption) { pressed = caption; }
		public static bool Button(Rect position, string text)
		{
			if (pressed != text) return false;
			pressed = null;
			return true;
		}
	}
}
