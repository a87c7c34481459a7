// Stand-in for UnityEngine's Physics2D: plain box physics (gravity, solid push-out), trigger/collision messages and ray queries.
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	// The 2D physics world: Simulate moves bodies and sends the contact messages; the queries test boxes.
	public static class Physics2D
	{
		public const int IgnoreRaycastLayer = 1 << 2;
		public const int DefaultRaycastLayers = ~IgnoreRaycastLayer;
		public const int AllLayers = ~0;

		public static Vector2 gravity = new Vector2(0f, -9.81f);

		// Solid boxes closer than this touch (collision messages keep coming while resting).
		const float TouchGap = 0.01f;
		// Overlaps smaller than this are not pushed apart.
		const float Skin = 0.0001f;
		// Longest move of a body in one sub-step, so fast bodies do not pass through thin boxes.
		const float MaxStep = 0.1f;

		static readonly bool[,] ignored = new bool[32, 32];
		static Dictionary<Pair, bool> contacts = new Dictionary<Pair, bool>(new PairComparer());

		public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore = true)
		{
			ignored[layer1, layer2] = ignore;
			ignored[layer2, layer1] = ignore;
		}

		public static bool GetIgnoreLayerCollision(int layer1, int layer2)
		{
			return ignored[layer1, layer2];
		}

		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
		{
			Vector2 dir = direction.normalized;
			RaycastHit2D best = new RaycastHit2D();
			float bestT = float.PositiveInfinity;
			foreach (Shape s in Gather())
			{
				if ((layerMask & (1 << s.layer)) == 0)
				{
					continue;
				}
				float t;
				Vector2 normal;
				if (RayBox(origin, dir, s, out t, out normal) && t <= distance && t < bestT)
				{
					bestT = t;
					best = new RaycastHit2D(s.collider, origin + dir * t, normal, t);
				}
			}
			return best;
		}

		public static RaycastHit2D Linecast(Vector2 start, Vector2 end, int layerMask = DefaultRaycastLayers)
		{
			Vector2 d = end - start;
			return Raycast(start, d, d.magnitude, layerMask);
		}

		// The collider at the point with the lowest z (the one in front), as Unity picks.
		public static Collider2D OverlapPoint(Vector2 point, int layerMask = DefaultRaycastLayers)
		{
			Collider2D best = null;
			float bestZ = float.PositiveInfinity;
			foreach (Shape s in Gather())
			{
				if ((layerMask & (1 << s.layer)) != 0 && Collider2D.Holds(s.min, s.max, point))
				{
					float z = s.collider.transform.position.z;
					if (z < bestZ)
					{
						bestZ = z;
						best = s.collider;
					}
				}
			}
			return best;
		}

		// Clears the layer matrix, the contacts and gravity (for Engine.Reset).
		internal static void Reset()
		{
			Array.Clear(ignored, 0, ignored.Length);
			contacts.Clear();
			gravity = new Vector2(0f, -9.81f);
		}

		// One physics step: move the bodies, then send Enter/Stay/Exit for the contacts.
		internal static void Simulate(float dt)
		{
			List<Shape> shapes = Gather(true);
			foreach (Rigidbody2D body in Bodies())
			{
				Move(body, shapes, dt);
			}
			foreach (Shape s in shapes)
			{
				s.Refresh();
			}
			SendContacts(shapes);
		}

		// One collider as seen by this step: its layer, body and world box.
		class Shape
		{
			public Collider2D collider;
			public Rigidbody2D body;
			public int layer;
			public Vector2 min;
			public Vector2 max;

			public bool Solid { get { return !collider.isTrigger; } }
			public bool Dynamic { get { return body != null && !body.isKinematic; } }

			public void Refresh()
			{
				collider.GetBox(out min, out max);
			}
		}

		// Every enabled collider on an active object, in creation order (with its body when asked).
		static List<Shape> Gather(bool bodies = false)
		{
			List<Shape> list = new List<Shape>();
			foreach (GameObject go in Engine.AllObjects)
			{
				if (go == null || !go.activeInHierarchy)
				{
					continue;
				}
				foreach (Collider2D c in go.GetComponents<Collider2D>())
				{
					if (c != null && c.enabled)
					{
						Shape s = new Shape { collider = c, body = bodies ? c.attachedRigidbody : null, layer = go.layer };
						s.Refresh();
						list.Add(s);
					}
				}
			}
			return list;
		}

		static List<Rigidbody2D> Bodies()
		{
			List<Rigidbody2D> list = new List<Rigidbody2D>();
			foreach (GameObject go in Engine.AllObjects)
			{
				if (go != null && go.activeInHierarchy)
				{
					Rigidbody2D rb = go.GetComponent<Rigidbody2D>();
					if (rb != null)
					{
						list.Add(rb);
					}
				}
			}
			return list;
		}

		// Gravity and forces into velocity, then the move in sub-steps, x then y, each stopped by solid boxes.
		static void Move(Rigidbody2D body, List<Shape> shapes, float dt)
		{
			if (body.isKinematic)
			{
				body.pendingForce = Vector2.zero;
				return;
			}
			float mass = body.mass > 0f ? body.mass : 1f;
			body.velocity += (gravity * body.gravityScale + body.pendingForce / mass) * dt;
			body.pendingForce = Vector2.zero;

			List<Shape> own = shapes.FindAll(s => s.body == body && s.Solid);
			Transform t = body.transform;
			if (own.Count == 0)
			{
				t.position += new Vector3(body.velocity.x * dt, body.velocity.y * dt, 0f);
				return;
			}
			// Only boxes within this step's reach of the body (its sweep along the move, and a unit around) can stop it or push it out.
			Vector2 delta = body.velocity * dt;
			float x0 = float.MaxValue, y0 = float.MaxValue, x1 = float.MinValue, y1 = float.MinValue;
			foreach (Shape me in own)
			{
				x0 = Math.Min(x0, me.min.x + Math.Min(delta.x, 0f) - 1f);
				y0 = Math.Min(y0, me.min.y + Math.Min(delta.y, 0f) - 1f);
				x1 = Math.Max(x1, me.max.x + Math.Max(delta.x, 0f) + 1f);
				y1 = Math.Max(y1, me.max.y + Math.Max(delta.y, 0f) + 1f);
			}
			List<Shape> others = shapes.FindAll(s => s.body != body && s.Solid && s.max.x >= x0 && s.min.x <= x1 && s.max.y >= y0 && s.min.y <= y1 && !Related(s.collider.transform, body.transform));
			// Sub-steps only matter with a box in reach (a body falling through empty space moves at once).
			int steps = others.Count == 0 ? 1 : Math.Max(1, (int)Math.Ceiling(Math.Max(Math.Abs(delta.x), Math.Abs(delta.y)) / MaxStep));
			for (int i = 0; i < steps; i++)
			{
				for (int axis = 0; axis < 2; axis++)
				{
					float d = (axis == 0 ? body.velocity.x : body.velocity.y) * dt / steps;
					if (d == 0f)
					{
						continue;
					}
					t.position += axis == 0 ? new Vector3(d, 0f, 0f) : new Vector3(0f, d, 0f);
					float push = 0f;
					foreach (Shape me in own)
					{
						me.Refresh();
						foreach (Shape o in others)
						{
							if (ignored[me.layer, o.layer])
							{
								continue;
							}
							float px;
							float py;
							if (!Overlap(me, o, out px, out py))
							{
								continue;
							}
							float p = axis == 0 ? px : py;
							if (p <= Math.Abs(d) + Skin)
							{
								push = Math.Max(push, p);
							}
						}
					}
					if (push > 0f)
					{
						float back = -Math.Sign(d) * push;
						t.position += axis == 0 ? new Vector3(back, 0f, 0f) : new Vector3(0f, back, 0f);
						Vector2 v = body.velocity;
						if (axis == 0)
						{
							v.x = 0f;
						}
						else
						{
							v.y = 0f;
						}
						body.velocity = v;
					}
				}
			}
			// Overlaps the move did not cause (a box placed or moved into the body): out along the smaller axis.
			foreach (Shape me in own)
			{
				me.Refresh();
				foreach (Shape o in others)
				{
					float px;
					float py;
					if (ignored[me.layer, o.layer] || !Overlap(me, o, out px, out py))
					{
						continue;
					}
					Vector2 v = body.velocity;
					if (px < py)
					{
						float dir = (me.min.x + me.max.x) < (o.min.x + o.max.x) ? -1f : 1f;
						t.position += new Vector3(dir * px, 0f, 0f);
						if (v.x * dir < 0f)
						{
							v.x = 0f;
						}
					}
					else
					{
						float dir = (me.min.y + me.max.y) < (o.min.y + o.max.y) ? -1f : 1f;
						t.position += new Vector3(0f, dir * py, 0f);
						if (v.y * dir < 0f)
						{
							v.y = 0f;
						}
					}
					body.velocity = v;
					me.Refresh();
				}
			}
			foreach (Shape me in own)
			{
				me.Refresh();
			}
		}

		// Penetration depths on each axis when the boxes overlap by more than the skin.
		static bool Overlap(Shape a, Shape b, out float px, out float py)
		{
			px = Math.Min(a.max.x, b.max.x) - Math.Max(a.min.x, b.min.x);
			py = Math.Min(a.max.y, b.max.y) - Math.Max(a.min.y, b.min.y);
			return px > Skin && py > Skin;
		}

		static bool Related(Transform a, Transform b)
		{
			return a.IsChildOf(b) || b.IsChildOf(a);
		}

		// Finds this step's pairs (a trigger pair needs a body on one side, a solid pair a non-kinematic
		// body) and sends Enter, Stay and Exit to both sides.
		static void SendContacts(List<Shape> shapes)
		{
			Dictionary<Pair, bool> now = new Dictionary<Pair, bool>(new PairComparer());
			List<Pair> order = new List<Pair>();
			for (int i = 0; i < shapes.Count; i++)
			{
				Shape a = shapes[i];
				if (a.body == null)
				{
					continue;
				}
				for (int j = 0; j < shapes.Count; j++)
				{
					Shape b = shapes[j];
					// Pairs of two bodies are taken once, from the first of them.
					if (b.body != null && (j <= i || b.body == a.body) || ignored[a.layer, b.layer])
					{
						continue;
					}
					bool trigger = a.collider.isTrigger || b.collider.isTrigger;
					if (!trigger && !a.Dynamic && !b.Dynamic)
					{
						continue;
					}
					float gap = trigger ? 0f : TouchGap;
					float px = Math.Min(a.max.x, b.max.x) - Math.Max(a.min.x, b.min.x);
					float py = Math.Min(a.max.y, b.max.y) - Math.Max(a.min.y, b.min.y);
					if (px + gap < 0f || py + gap < 0f || trigger && (px <= 0f || py <= 0f))
					{
						continue;
					}
					Pair p = new Pair(a.collider, b.collider);
					now[p] = trigger;
					order.Add(p);
				}
			}
			foreach (KeyValuePair<Pair, bool> old in contacts)
			{
				bool kind;
				if (!now.TryGetValue(old.Key, out kind) || kind != old.Value)
				{
					Send(old.Key, old.Value, "Exit");
				}
			}
			Dictionary<Pair, bool> before = contacts;
			contacts = now;
			foreach (Pair p in order)
			{
				bool kind;
				bool had = before.TryGetValue(p, out kind) && kind == now[p];
				Send(p, now[p], had ? "Stay" : "Enter");
			}
		}

		// Sends OnTrigger<phase>2D / OnCollision<phase>2D to each side about the other, while both are live.
		static void Send(Pair p, bool trigger, string phase)
		{
			string name = (trigger ? "OnTrigger" : "OnCollision") + phase + "2D";
			SendTo(p.a, p.b, trigger, name);
			SendTo(p.b, p.a, trigger, name);
		}

		static void SendTo(Collider2D self, Collider2D other, bool trigger, string name)
		{
			if (!Live(self) || !Live(other))
			{
				return;
			}
			object arg = trigger ? (object)other : new Collision2D(other);
			GameObject go = self.gameObject;
			go.SendMessage(name, arg, SendMessageOptions.DontRequireReceiver);
			Rigidbody2D rb = self.attachedRigidbody;
			if (rb != null && rb.gameObject != go && Live(self) && rb.gameObject.activeInHierarchy)
			{
				rb.gameObject.SendMessage(name, arg, SendMessageOptions.DontRequireReceiver);
			}
		}

		static bool Live(Collider2D c)
		{
			return c != null && c.enabled && c.gameObject != null && c.gameObject.activeInHierarchy;
		}

		// Slab test of a ray against a box; a ray starting inside hits at distance 0.
		static bool RayBox(Vector2 o, Vector2 d, Shape s, out float t, out Vector2 normal)
		{
			t = 0f;
			normal = -d;
			if (o.x >= s.min.x && o.x <= s.max.x && o.y >= s.min.y && o.y <= s.max.y)
			{
				return true;
			}
			float tmin = float.NegativeInfinity;
			float tmax = float.PositiveInfinity;
			for (int axis = 0; axis < 2; axis++)
			{
				float oa = axis == 0 ? o.x : o.y;
				float da = axis == 0 ? d.x : d.y;
				float lo = axis == 0 ? s.min.x : s.min.y;
				float hi = axis == 0 ? s.max.x : s.max.y;
				if (Math.Abs(da) < 1e-9f)
				{
					if (oa < lo || oa > hi)
					{
						return false;
					}
					continue;
				}
				float t1 = (lo - oa) / da;
				float t2 = (hi - oa) / da;
				if (t1 > t2)
				{
					float tmp = t1;
					t1 = t2;
					t2 = tmp;
				}
				if (t1 > tmin)
				{
					tmin = t1;
					normal = axis == 0 ? new Vector2(-Math.Sign(da), 0f) : new Vector2(0f, -Math.Sign(da));
				}
				tmax = Math.Min(tmax, t2);
			}
			if (tmin > tmax || tmax < 0f)
			{
				return false;
			}
			t = tmin;
			return true;
		}

		// An unordered pair of colliders, compared by reference (destroyed objects equal null in ==).
		struct Pair
		{
			public readonly Collider2D a;
			public readonly Collider2D b;

			public Pair(Collider2D a, Collider2D b)
			{
				this.a = a;
				this.b = b;
			}
		}

		class PairComparer : IEqualityComparer<Pair>
		{
			public bool Equals(Pair x, Pair y)
			{
				return ReferenceEquals(x.a, y.a) && ReferenceEquals(x.b, y.b) || ReferenceEquals(x.a, y.b) && ReferenceEquals(x.b, y.a);
			}

			public int GetHashCode(Pair p)
			{
				return RuntimeHelpers.GetHashCode(p.a) ^ RuntimeHelpers.GetHashCode(p.b);
			}
		}
	}

	// The result of a ray query; converts to true when something was hit.
	public struct RaycastHit2D
	{
		public Collider2D collider;
		public Vector2 point;
		public Vector2 normal;
		public float distance;

		internal RaycastHit2D(Collider2D collider, Vector2 point, Vector2 normal, float distance)
		{
			this.collider = collider;
			this.point = point;
			this.normal = normal;
			this.distance = distance;
		}

		public Transform transform { get { return collider != null ? collider.transform : null; } }
		public Rigidbody2D rigidbody { get { return collider != null ? collider.attachedRigidbody : null; } }

		public static implicit operator bool(RaycastHit2D hit) { return hit.collider != null; }
	}

	// What a collision message tells one side about the other.
	public class Collision2D
	{
		public Collider2D collider { get; private set; }
		public Rigidbody2D rigidbody { get; private set; }

		internal Collision2D(Collider2D other)
		{
			collider = other;
			rigidbody = other.attachedRigidbody;
		}

		// The other body's object, or the other collider's when it has no body (as Unity).
		public GameObject gameObject { get { return rigidbody != null ? rigidbody.gameObject : collider.gameObject; } }
		public Transform transform { get { return gameObject.transform; } }
	}
}
