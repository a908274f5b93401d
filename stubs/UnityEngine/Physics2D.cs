// Stand-in for Unity's 2D physics: circle and box colliders as overlap shapes only (no forces),
// OverlapCircleAll, RaycastAll at a point, and OnTriggerEnter2D/Exit2D when two colliders start or stop overlapping
// and one of them has a Rigidbody2D.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Collider : Component { public bool enabled { get; set; } = true; }

	public class Collider2D : Behaviour
	{
		public bool isTrigger { get; set; }
		public Vector2 offset { get; set; }
		internal Vector2 Center { get { Vector3 p = transform.position; return new Vector2(p.x, p.y) + Vector2.Scale(offset, transform.lossyScale); } }
		internal virtual bool Contains(Vector2 point) { return false; }
		/// <summary>Distance from the point to the shape (0 inside).</summary>
		internal virtual float Distance(Vector2 point) { return float.MaxValue; }
		internal virtual float Reach { get { return 0f; } }
		internal bool Live { get { return !destroyed && enabled && gameObject.activeInHierarchy; } }
	}

	public class CircleCollider2D : Collider2D
	{
		public float radius { get; set; } = 0.5f;
		float WorldRadius { get { Vector3 s = transform.lossyScale; return radius * Math.Max(Math.Abs(s.x), Math.Abs(s.y)); } }
		internal override bool Contains(Vector2 point) { return (point - Center).magnitude <= WorldRadius; }
		internal override float Distance(Vector2 point) { return Math.Max(0f, (point - Center).magnitude - WorldRadius); }
		internal override float Reach { get { return WorldRadius; } }
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size { get; set; } = Vector2.one;
		Vector2 Half { get { Vector3 s = transform.lossyScale; return new Vector2(Math.Abs(size.x * s.x), Math.Abs(size.y * s.y)) / 2f; } }
		internal override bool Contains(Vector2 point) { return Distance(point) == 0f; }
		internal override float Distance(Vector2 point)
		{
			Vector2 d = point - Center, h = Half;
			float dx = Math.Max(0f, Math.Abs(d.x) - h.x), dy = Math.Max(0f, Math.Abs(d.y) - h.y);
			return (float)Math.Sqrt(dx * dx + dy * dy);
		}
		internal override float Reach { get { return Half.magnitude; } }
	}

	public class Rigidbody2D : Component
	{
		public Vector2 velocity { get; set; }
	}

	public struct RaycastHit2D
	{
		public Collider2D collider { get; internal set; }
		public Vector2 point { get; internal set; }
		public Transform transform { get { return collider != null ? collider.transform : null; } }
	}

	public struct LayerMask
	{
		static readonly List<string> names = new List<string> { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "", "Monster", "NotAttackRoad" };
		public static int NameToLayer(string layerName) { return names.IndexOf(layerName); }
	}

	public static class Physics2D
	{
		static readonly HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

		static List<Collider2D> All()
		{
			List<Collider2D> all = new List<Collider2D>();
			foreach (GameObject g in EngineLoop.SceneObjects())
				if (g.activeInHierarchy)
					foreach (Component c in g.components) if (c is Collider2D col && col.Live) all.Add(col);
			return all;
		}

		/// <summary>
		/// The default mask of -1 includes the Ignore Raycast layer here, while Unity's default
		/// leaves it out.
		/// </summary>
		public static Collider2D[] OverlapCircleAll(Vector2 point, float radius, int layerMask = -1)
		{
			return All().FindAll(c => (layerMask & 1 << c.gameObject.layer) != 0 && c.Distance(point) <= radius).ToArray();
		}

		public static Collider2D OverlapPoint(Vector2 point, int layerMask = -1)
		{
			return All().Find(c => (layerMask & 1 << c.gameObject.layer) != 0 && c.Contains(point));
		}

		/// <summary>Only the zero-length ray is modelled: the colliders that hold the point.</summary>
		public static RaycastHit2D[] RaycastAll(Vector2 origin, Vector2 direction, float distance = 0f, int layerMask = -1)
		{
			List<RaycastHit2D> hits = new List<RaycastHit2D>();
			foreach (Collider2D c in All())
				if ((layerMask & 1 << c.gameObject.layer) != 0 && c.Contains(origin)) hits.Add(new RaycastHit2D { collider = c, point = origin });
			return hits.ToArray();
		}

		internal static void SendTriggers()
		{
			List<Collider2D> all = All();
			List<Rigidbody2D> bodies = all.ConvertAll(c => c.GetComponentInParent<Rigidbody2D>());
			HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)>();
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++)
				{
					Collider2D a = all[i], b = all[j];
					// as Unity: only a pair with a Rigidbody2D (on the collider or a parent) on one side, never two colliders of one body
					if (bodies[i] == bodies[j]) continue;
					// isTrigger is never checked, so any overlapping pair gets trigger messages;
					// Unity sends them only when one of the two colliders is a trigger.
					if ((a.Center - b.Center).magnitude <= a.Reach + b.Reach && (a.Distance(b.Center) <= b.Reach && b.Distance(a.Center) <= a.Reach))
						now.Add((a, b));
				}
			foreach ((Collider2D a, Collider2D b) in now)
				if (!touching.Contains((a, b))) { Notify(a, b, "OnTriggerEnter2D"); }
			foreach ((Collider2D a, Collider2D b) in touching)
				if (!now.Contains((a, b)) && (a.Live || b.Live)) Notify(a, b, "OnTriggerExit2D");
			touching.Clear();
			touching.UnionWith(now);
		}

		static void Notify(Collider2D a, Collider2D b, string message)
		{
			if (!a.destroyed) a.gameObject.SendMessage(message, b, SendMessageOptions.DontRequireReceiver);
			if (!b.destroyed) b.gameObject.SendMessage(message, a, SendMessageOptions.DontRequireReceiver);
		}
	}
}
