// Stand-in for the Unity player loop, driven by the host: the scene's objects, Awake/OnEnable/Start,
// FixedUpdate, triggers, Update, Invoke, coroutines, LateUpdate, OnGUI, end-of-frame Destroy and LoadLevel.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class EngineLoop
	{
		static readonly List<GameObject> scene = new List<GameObject>();
		static readonly List<KeyValuePair<Object, float>> destroyQueue = new List<KeyValuePair<Object, float>>();
		internal static string pendingLevel;

		/// <summary>Called by LoadLevel at the end of the frame, after the old scene is gone: builds the new scene's roots.</summary>
		public static Action<string> SceneBuilder;
		/// <summary>Length of one frame in seconds (unscaled).</summary>
		public static float FrameLength = 0.02f;

		internal sealed class Invocation
		{
			public readonly string method;
			public float due;
			public readonly float rate;
			public Invocation(string method, float due, float rate) { this.method = method; this.due = due; this.rate = rate; }
		}

		internal static IEnumerable<GameObject> SceneObjects() { return scene.ToArray().Where(g => !g.destroyed); }
		internal static IEnumerable<GameObject> Roots() { return SceneObjects().Where(g => g.transform.parent == null); }

		/// <summary>Forgets every object and pending call: a fresh player (used between tests).</summary>
		public static void Reset()
		{
			scene.Clear();
			destroyQueue.Clear();
			pendingLevel = null;
			HoldWake = false;
			held.Clear();
			Time.Reset();
			Input.Reset();
		}

		static IEnumerable<GameObject> Tree(GameObject root)
		{
			yield return root;
			foreach (Transform child in root.transform.children.ToArray())
				foreach (GameObject g in Tree(child.gameObject)) yield return g;
		}

		internal static void Register(GameObject root)
		{
			List<GameObject> added = Tree(root).Where(g => !g.inScene).ToList();
			foreach (GameObject g in added) { g.inScene = true; scene.Add(g); }
			if (HoldWake) { held.AddRange(added); return; }
			foreach (GameObject g in added) if (g.activeInHierarchy) Wake(g);
		}

		/// <summary>While set, new objects wait for ReleaseWake before Awake, so all of a scene's roots exist first (as in Unity).</summary>
		public static bool HoldWake;
		static readonly List<GameObject> held = new List<GameObject>();
		public static void ReleaseWake()
		{
			HoldWake = false;
			foreach (GameObject g in held.ToArray()) if (!g.destroyed && g.activeInHierarchy) Wake(g);
			held.Clear();
		}

		static void Wake(GameObject g)
		{
			foreach (Component c in g.components.ToArray())
				if (!c.destroyed && g.activeInHierarchy) ComponentAdded(c);
		}

		internal static void ComponentAdded(Component c)
		{
			if (!c.gameObject.activeInHierarchy) return;
			if (c is MonoBehaviour mb)
			{
				if (!mb.awoken) { mb.awoken = true; Messages.Call(mb, "Awake"); }
				if (mb.enabled && !mb.destroyed) Messages.Call(mb, "OnEnable");
			}
		}

		internal static void ActiveChanged(GameObject go, bool nowActive)
		{
			if (!go.inScene) return;
			foreach (GameObject g in Tree(go).ToList())
			{
				if (g != go && !g.activeSelf) continue;
				if (nowActive) { if (g.activeInHierarchy) Wake(g); }
				else
					foreach (Component c in g.components.ToArray())
						if (c is MonoBehaviour mb && mb.awoken)
						{
							if (mb.enabled) Messages.Call(mb, "OnDisable");
							mb.coroutines.Clear();
						}
			}
		}

		internal static void ScheduleDestroy(Object obj, float delay)
		{
			destroyQueue.Add(new KeyValuePair<Object, float>(obj, Time.time + delay));
		}

		internal static void DestroyNow(Object obj)
		{
			if (obj.destroyed) return;
			if (obj is GameObject go)
			{
				foreach (GameObject g in Tree(go).Reverse().ToList())
				{
					foreach (Component c in g.components.ToArray()) DestroyComponent(c);
					g.destroyed = true;
					scene.Remove(g);
				}
				go.transform.AttachTo(null);
			}
			else if (obj is Component c)
			{
				if (c is Transform) { DestroyNow(c.gameObject); return; }
				DestroyComponent(c);
				c.gameObject.components.Remove(c);
			}
			else obj.destroyed = true;
		}

		static void DestroyComponent(Component c)
		{
			if (c.destroyed) return;
			if (c is MonoBehaviour mb && mb.awoken)
			{
				if (mb.enabled && c.gameObject.activeInHierarchy) Messages.Call(mb, "OnDisable");
				Messages.Call(mb, "OnDestroy");
				mb.coroutines.Clear();
			}
			c.destroyed = true;
		}

		internal static void ReportException(Exception e) { Debug.LogException(e); }

		static List<MonoBehaviour> Live()
		{
			List<MonoBehaviour> live = new List<MonoBehaviour>();
			foreach (GameObject g in scene.ToArray())
				if (!g.destroyed && g.activeInHierarchy)
					foreach (Component c in g.components.ToArray())
						if (c is MonoBehaviour mb && !mb.destroyed) live.Add(mb);
			return live;
		}

		static void CallAll(string message)
		{
			foreach (MonoBehaviour mb in Live())
				if (mb.enabled && mb.started && !mb.destroyed && mb.gameObject.activeInHierarchy) Messages.Call(mb, message);
		}

		/// <summary>Runs one frame.</summary>
		public static void Step()
		{
			WWW.WaitForPending();
			// Every frame advances time by the same FrameLength, while Unity's frame time varies.
			Time.Advance(FrameLength);
			foreach (MonoBehaviour mb in Live())
				if (!mb.started && mb.awoken && mb.enabled && mb.gameObject.activeInHierarchy && !mb.destroyed)
				{
					mb.started = true;
					Messages.Call(mb, "Start");
				}
			// FixedUpdate runs exactly once per frame here, while Unity runs it zero or more times
			// by its own fixed timestep.
			CallAll("FixedUpdate");
			Physics2D.SendTriggers();
			Input.Dispatch();
			CallAll("Update");
			RunInvocations();
			RunCoroutines(false);
			CallAll("LateUpdate");
			// OnGUI is called once per frame here; Unity calls it several times per frame, once
			// for layout and once for each GUI event.
			CallAll("OnGUI");
			RunCoroutines(true);
			Input.EndFrame();
			EndOfFrame();
		}

		/// <summary>True while an awake, enabled and active behaviour still waits for its Start.</summary>
		public static bool StartPending { get { return Live().Any(mb => !mb.started && mb.awoken && mb.enabled); } }

		/// <summary>Runs frames for that many seconds of unscaled time.</summary>
		public static void Run(float seconds)
		{
			int frames = Math.Max(1, (int)Math.Ceiling(seconds / FrameLength - 1e-4));
			for (int i = 0; i < frames; i++) Step();
		}

		static void RunInvocations()
		{
			foreach (MonoBehaviour mb in Live())
				foreach (Invocation inv in mb.invocations.ToArray())
				{
					if (Time.time < inv.due || mb.destroyed) continue;
					if (inv.rate < 0f) mb.invocations.Remove(inv); else inv.due += Math.Max(inv.rate, FrameLength);
					Messages.InvokeNamed(mb, inv.method, null, false);
				}
		}

		static void RunCoroutines(bool endOfFrame)
		{
			foreach (MonoBehaviour mb in Live())
			{
				foreach (Coroutine co in mb.coroutines.ToArray())
				{
					if (co.done || co.startedFrame == Time.frameCount && !endOfFrame) continue;
					if ((co.waitingOn is WaitForEndOfFrame) != endOfFrame) continue;
					if (Ready(co)) Advance(co);
				}
				mb.coroutines.RemoveAll(c => c.done);
			}
		}

		static bool Ready(Coroutine co)
		{
			switch (co.waitingOn)
			{
				case WaitForSeconds _: return Time.time >= co.waitUntil - 1e-5f;
				case WWW w: return w.isDone;
				case Coroutine other: return other.done;
				// A WaitForFixedUpdate also ends up here, so it resumes in the next frame's
				// coroutine pass after Update; Unity resumes it after FixedUpdate.
				default: return true;
			}
		}

		internal static void Advance(Coroutine co)
		{
			co.startedFrame = Time.frameCount;
			while (!co.done)
			{
				IEnumerator top = co.stack.Peek();
				bool moved;
				try { moved = top.MoveNext(); }
				catch (Exception e) { ReportException(e); co.done = true; return; }
				if (!moved)
				{
					co.stack.Pop();
					if (co.stack.Count == 0) co.done = true;
					continue;
				}
				object current = top.Current;
				if (current is IEnumerator nested) { co.stack.Push(nested); continue; }
				co.waitingOn = current;
				if (current is WaitForSeconds wait) co.waitUntil = Time.time + wait.seconds;
				return;
			}
		}

		static void EndOfFrame()
		{
			foreach (KeyValuePair<Object, float> pair in destroyQueue.ToArray())
				if (Time.time >= pair.Value - 1e-5f)
				{
					destroyQueue.Remove(pair);
					DestroyNow(pair.Key);
				}
			if (pendingLevel != null)
			{
				string level = pendingLevel;
				pendingLevel = null;
				foreach (GameObject root in Roots().ToList())
					if (!root.keepOnLoad) DestroyNow(root);
				destroyQueue.RemoveAll(p => p.Key.destroyed);
				Application.loadedLevelName = level;
				// Unity writes no such log line when a level loads.
				Debug.Log("[scene] " + level);
				SceneBuilder?.Invoke(level);
			}
		}
	}
}
