// Stand-in for UnityEngine's 2D colliders: box and circle shapes, both handled as axis-aligned boxes.
namespace UnityEngine
{
	// A 2D shape on a GameObject; Physics2D reads its world box (position + center, scaled by lossyScale, rotation ignored).
	public abstract class Collider2D : Behaviour
	{
		public bool isTrigger;

		// The Rigidbody2D this collider moves with: on its own object or the nearest parent.
		public Rigidbody2D attachedRigidbody
		{
			get
			{
				for (Transform t = transform; t != null; t = t.parent)
				{
					Rigidbody2D rb = t.GetComponent<Rigidbody2D>();
					if (rb != null)
					{
						return rb;
					}
				}
				return null;
			}
		}

		public bool OverlapPoint(Vector2 point)
		{
			Vector2 min;
			Vector2 max;
			GetBox(out min, out max);
			return Holds(min, max, point);
		}

		// A box scaled to nothing (under a closed container) holds no point.
		internal static bool Holds(Vector2 min, Vector2 max, Vector2 point)
		{
			return min.x < max.x && min.y < max.y && point.x >= min.x && point.x <= max.x && point.y >= min.y && point.y <= max.y;
		}

		// The shape's centre and size in local units.
		internal abstract Vector2 LocalCenter { get; }
		internal abstract Vector2 LocalSize { get; }

		// The world-space axis-aligned box.
		internal void GetBox(out Vector2 min, out Vector2 max)
		{
			Vector3 s = transform.lossyScale;
			Vector3 p = transform.position;
			Vector2 c = LocalCenter;
			Vector2 z = LocalSize;
			float cx = p.x + c.x * s.x;
			float cy = p.y + c.y * s.y;
			float hx = System.Math.Abs(z.x * s.x) / 2f;
			float hy = System.Math.Abs(z.y * s.y) / 2f;
			min = new Vector2(cx - hx, cy - hy);
			max = new Vector2(cx + hx, cy + hy);
		}
	}

	// A rectangle of size around center.
	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1f, 1f);
		public Vector2 center;

		internal override Vector2 LocalCenter { get { return center; } }
		internal override Vector2 LocalSize { get { return size; } }
	}

	// A circle of radius around center, taken as its bounding square.
	public class CircleCollider2D : Collider2D
	{
		public float radius = 0.5f;
		public Vector2 center;

		internal override Vector2 LocalCenter { get { return center; } }
		internal override Vector2 LocalSize { get { return new Vector2(radius * 2f, radius * 2f); } }
	}
}
