// Stand-in for the Unity 4.6 engine (not Unity's code): plain 2D physics with contact events, no collision response.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public bool isKinematic, fixedAngle;
		public float gravityScale = 1;
		internal Vector2 force;

		/// <summary>A force along the body's own axes, turned by its z rotation.</summary>
		public void AddRelativeForce(Vector2 f)
		{
			double a = transform.rotation.eulerAngles.z * System.Math.PI / 180;
			force += new Vector2((float)(f.x * System.Math.Cos(a) - f.y * System.Math.Sin(a)), (float)(f.x * System.Math.Sin(a) + f.y * System.Math.Cos(a)));
		}
	}

	public class Collider2D : Behaviour
	{
		public bool isTrigger;
		internal virtual Vector2 Size { get { return new Vector2(1, 1); } }
		internal Rigidbody2D Body
		{
			get
			{
				for (Transform t = transform; t != null; t = t.parent)
					if (t.GetComponent<Rigidbody2D>() != null) return t.GetComponent<Rigidbody2D>();
				return null;
			}
		}
		/// <summary>
		/// Contains and Overlaps test boxes centred on the transform and aligned to the axes,
		/// ignoring rotation and scale; Unity tests the collider's actual shape.
		/// </summary>
		internal bool Contains(Vector2 p)
		{
			Vector2 c = transform.position;
			return System.Math.Abs(p.x - c.x) <= Size.x / 2 && System.Math.Abs(p.y - c.y) <= Size.y / 2;
		}
		internal bool Overlaps(Collider2D o)
		{
			Vector2 a = transform.position, b = o.transform.position;
			return System.Math.Abs(a.x - b.x) < (Size.x + o.Size.x) / 2 && System.Math.Abs(a.y - b.y) < (Size.y + o.Size.y) / 2;
		}
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1, 1);
		internal override Vector2 Size { get { return size; } }
	}

	public class Collision2D
	{
		public GameObject gameObject { get; internal set; }
		public Collider2D collider { get; internal set; }
		public Rigidbody2D rigidbody { get; internal set; }
	}

	public struct RaycastHit2D
	{
		public Collider2D collider { get; internal set; }
		public Transform transform { get { return collider == null ? null : collider.transform; } }
	}

	public static class Physics2D
	{
		public static Vector2 gravity = new Vector2(0, -9.81f);
		static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

		static List<Collider2D> Colliders()
		{
			var list = new List<Collider2D>();
			foreach (GameObject go in Engine.objects)
				if (go.activeInHierarchy)
					foreach (Component c in go.components)
						if (c is Collider2D && ((Collider2D)c).enabled) list.Add((Collider2D)c);
			return list;
		}

		/// <summary>The enabled collider under a point (only a zero direction is asked for).</summary>
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction)
		{
			return new RaycastHit2D { collider = Colliders().LastOrDefault(c => c.Contains(origin)) };
		}

		/// <summary>Moves the bodies one step, then raises the enter and exit events of new and ended overlaps.</summary>
		internal static void Simulate(float dt)
		{
			foreach (GameObject go in Engine.objects.ToArray())
			{
				Rigidbody2D rb = go.rigidbody2D;
				if (rb == null || !go.activeInHierarchy) continue;
				if (!rb.isKinematic)
				{
					rb.velocity += (gravity * rb.gravityScale + rb.force) * dt;
					go.transform.position += (Vector3)(rb.velocity * dt);
				}
				rb.force = Vector2.zero;
			}
			List<Collider2D> all = Colliders();
			var now = new HashSet<(Collider2D, Collider2D)>();
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++)
				{
					Collider2D a = all[i], b = all[j];
					Rigidbody2D ra = a.Body, rb = b.Body;
					if ((ra == null && rb == null) || ra == rb || !a.Overlaps(b)) continue;
					now.Add((a, b));
					if (touching.Contains((a, b))) continue;
					if (a.isTrigger || b.isTrigger)
					{
						Engine.Send(a.gameObject, "OnTriggerEnter2D", b);
						Engine.Send(b.gameObject, "OnTriggerEnter2D", a);
					}
					else
					{
						Engine.Send(a.gameObject, "OnCollisionEnter2D", new Collision2D { gameObject = b.gameObject, collider = b, rigidbody = rb });
						Engine.Send(b.gameObject, "OnCollisionEnter2D", new Collision2D { gameObject = a.gameObject, collider = a, rigidbody = ra });
					}
				}
			// Only triggers get exit events in this stub; Unity also raises OnCollisionExit2D and
			// the stay events, which are never sent here.
			foreach (var pair in touching)
				if (!now.Contains(pair) && (pair.Item1.isTrigger || pair.Item2.isTrigger) && !pair.Item1.gameObject.destroyed && !pair.Item2.gameObject.destroyed)
				{
					Engine.Send(pair.Item1.gameObject, "OnTriggerExit2D", pair.Item2);
					Engine.Send(pair.Item2.gameObject, "OnTriggerExit2D", pair.Item1);
				}
			touching = now;
		}
	}
}
