// Stand-in for Unity's physics: no real physics. Colliders are boxes around their object's position;
// each frame overlapping pairs send the trigger and collision messages, and Linecast finds the first box
// a segment enters.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled = true, isTrigger;
		internal virtual Vector3 Size => new Vector3(1, 1, 1);
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = new Vector3(1, 1, 1);
		internal override Vector3 Size => size;
	}

	public class CapsuleCollider : Collider { }
	public class MeshCollider : Collider { }

	public class Rigidbody : Component
	{
		public float angularDrag = 0.05f;
	}

	public class Collision
	{
		public GameObject gameObject;
	}

	public struct RaycastHit
	{
		public Collider collider;
	}

	public static class Physics
	{
		internal static HashSet<(Collider, Collider)> Touching = new HashSet<(Collider, Collider)>();

		static Collider[] Colliders() => Engine.Objects.Where(g => g.self).SelectMany(g => g.comps.OfType<Collider>()).Where(c => c.enabled).ToArray();

		/// <summary>The first collider the segment enters, leaving out those that hold its start.</summary>
		public static bool Linecast(Vector3 start, Vector3 end, out RaycastHit hitInfo)
		{
			hitInfo = default;
			float best = 2;
			foreach (var c in Colliders())
			{
				Vector3 o = c.transform.position, s = c.Size;
				float[] p = { start.x - o.x, start.y - o.y, start.z - o.z }, d = { end.x - start.x, end.y - start.y, end.z - start.z }, e = { s.x / 2, s.y / 2, s.z / 2 };
				float enter = 0, leave = 1;
				for (int i = 0; i < 3; i++)
				{
					float a = (-e[i] - p[i]) / d[i], b = (e[i] - p[i]) / d[i];
					enter = Math.Max(enter, Math.Min(a, b));
					leave = Math.Min(leave, Math.Max(a, b));
				}
				if (enter > 0 && enter <= leave && enter < best)
				{
					best = enter;
					hitInfo.collider = c;
				}
			}
			return hitInfo.collider != null;
		}

		/// <summary>Sends OnTriggerEnter or OnCollisionEnter for pairs that begin to overlap, OnTriggerExit for trigger pairs that part.</summary>
		internal static void Contacts()
		{
			var all = Colliders();
			var now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < all.Length; i++)
			{
				for (int j = i + 1; j < all.Length; j++)
				{
					Vector3 a = all[i].transform.position - all[j].transform.position, s = all[i].Size + all[j].Size;
					if (all[i].gameObject != all[j].gameObject && Math.Abs(a.x) * 2 < s.x && Math.Abs(a.y) * 2 < s.y && Math.Abs(a.z) * 2 < s.z)
					{
						now.Add((all[i], all[j]));
					}
				}
			}
			foreach (var (a, b) in now.Except(Touching).ToArray())
			{
				bool trigger = a.isTrigger || b.isTrigger;
				Tell(a, b, trigger ? "OnTriggerEnter" : "OnCollisionEnter", trigger);
			}
			foreach (var (a, b) in Touching.Except(now).Where(p => p.Item1.isTrigger || p.Item2.isTrigger).ToArray())
			{
				Tell(a, b, "OnTriggerExit", true);
			}
			Touching = now;
		}

		static void Tell(Collider a, Collider b, string message, bool trigger)
		{
			foreach (var (to, other) in new[] { (a, b), (b, a) })
			{
				if (to && to.gameObject.activeSelf)
				{
					to.gameObject.SendMessage(message, trigger ? other : (object)new Collision { gameObject = other.gameObject });
				}
			}
		}
	}
}
