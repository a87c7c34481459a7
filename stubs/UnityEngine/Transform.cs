// Stand-in for UnityEngine's Transform: parent and children, local position/rotation/scale, world values computed on demand.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	// Local position, rotation and scale under the parent; world = parent's world applied to the local values.
	public sealed class Transform : Component, IEnumerable
	{
		internal Vector3 localPositionRaw;
		internal Quaternion localRotationRaw = Quaternion.identity;
		Vector3 m_LocalScale = new Vector3(1f, 1f, 1f);
		internal Transform parentField;
		internal readonly List<Transform> children = new List<Transform>();

		public Vector3 localPosition
		{
			get { return localPositionRaw; }
			set { localPositionRaw = value; }
		}

		public Quaternion localRotation
		{
			get { return localRotationRaw; }
			set { localRotationRaw = value; }
		}

		public Vector3 localScale
		{
			get { return m_LocalScale; }
			set { m_LocalScale = value; }
		}

		public Vector3 localEulerAngles
		{
			get { return localRotationRaw.eulerAngles; }
			set { localRotationRaw = Quaternion.Euler(value.x, value.y, value.z); }
		}

		public Vector3 position
		{
			get { return (object)parentField == null ? localPositionRaw : parentField.TransformPoint(localPositionRaw); }
			set { localPositionRaw = (object)parentField == null ? value : parentField.InverseTransformPoint(value); }
		}

		public Quaternion rotation
		{
			get { return (object)parentField == null ? localRotationRaw : parentField.rotation * localRotationRaw; }
			set { localRotationRaw = (object)parentField == null ? value : Quaternion.Inverse(parentField.rotation) * value; }
		}

		public Vector3 eulerAngles
		{
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value.x, value.y, value.z); }
		}

		// Parent scales times the local scale (rotation ignored).
		public Vector3 lossyScale
		{
			get { return (object)parentField == null ? m_LocalScale : Mul(parentField.lossyScale, m_LocalScale); }
		}

		// Setting right turns the x axis onto the direction (Unity's FromToRotation(right, value)).
		public Vector3 right
		{
			get { return rotation * new Vector3(1f, 0f, 0f); }
			set
			{
				float m = (float)System.Math.Sqrt(value.x * value.x + value.y * value.y + value.z * value.z);
				if (m < 1e-6f)
				{
					return;
				}
				float x = value.x / m;
				if (x < -0.999999f)
				{
					rotation = new Quaternion(0f, 0f, 1f, 0f);
					return;
				}
				float qy = -value.z / m;
				float qz = value.y / m;
				float qw = 1f + x;
				float n = (float)System.Math.Sqrt(qy * qy + qz * qz + qw * qw);
				rotation = new Quaternion(0f, qy / n, qz / n, qw / n);
			}
		}

		/// <summary>
		/// Unlike Unity, where assigning up or forward rotates the transform so that axis points
		/// along the given direction, these two can only be read here.
		/// </summary>
		public Vector3 up { get { return rotation * new Vector3(0f, 1f, 0f); } }
		public Vector3 forward { get { return rotation * new Vector3(0f, 0f, 1f); } }

		public Vector3 TransformPoint(Vector3 p)
		{
			Vector3 r = localRotationRaw * Mul(m_LocalScale, p);
			r = new Vector3(r.x + localPositionRaw.x, r.y + localPositionRaw.y, r.z + localPositionRaw.z);
			return (object)parentField == null ? r : parentField.TransformPoint(r);
		}

		public Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 l = (object)parentField == null ? p : parentField.InverseTransformPoint(p);
			l = Quaternion.Inverse(localRotationRaw) * new Vector3(l.x - localPositionRaw.x, l.y - localPositionRaw.y, l.z - localPositionRaw.z);
			return Div(l, m_LocalScale);
		}

		public Vector3 TransformDirection(Vector3 d)
		{
			return rotation * d;
		}

		public Vector3 InverseTransformDirection(Vector3 d)
		{
			return Quaternion.Inverse(rotation) * d;
		}

		public void Translate(Vector3 translation)
		{
			Translate(translation, Space.Self);
		}

		// Self: along the object's own (rotated) axes.
		public void Translate(Vector3 translation, Space relativeTo)
		{
			Vector3 d = relativeTo == Space.Self ? rotation * translation : translation;
			Vector3 p = position;
			position = new Vector3(p.x + d.x, p.y + d.y, p.z + d.z);
		}

		public void Rotate(Vector3 eulerAngles)
		{
			Rotate(eulerAngles, Space.Self);
		}

		public void Rotate(Vector3 eulerAngles, Space relativeTo)
		{
			Quaternion q = Quaternion.Euler(eulerAngles.x, eulerAngles.y, eulerAngles.z);
			if (relativeTo == Space.Self)
			{
				localRotationRaw = localRotationRaw * q;
			}
			else
			{
				rotation = q * rotation;
			}
		}

		public Transform parent
		{
			get { return parentField; }
			set { SetParent(value, true); }
		}

		public void SetParent(Transform parent)
		{
			SetParent(parent, true);
		}

		// worldPositionStays keeps the world position, rotation and scale; activation follows the new parent.
		public void SetParent(Transform parent, bool worldPositionStays)
		{
			if (parent == parentField || parent == this || (parent != null && parent.IsChildOf(this)))
			{
				return;
			}
			Vector3 p = position;
			Quaternion r = rotation;
			Vector3 s = lossyScale;
			AttachTo(parent);
			if (worldPositionStays)
			{
				position = p;
				rotation = r;
				m_LocalScale = parent == null ? s : Div(s, parent.lossyScale);
			}
			Engine.SyncTree(gameObject);
		}

		internal void AttachTo(Transform parent)
		{
			if ((object)parentField != null)
			{
				parentField.children.Remove(this);
			}
			parentField = parent;
			if (parent != null)
			{
				parent.children.Add(this);
			}
		}

		public Transform root
		{
			get
			{
				Transform t = this;
				while ((object)t.parentField != null)
				{
					t = t.parentField;
				}
				return t;
			}
		}

		public int childCount { get { return children.Count; } }

		public Transform GetChild(int index)
		{
			if (index < 0 || index >= children.Count)
			{
				throw new UnityException("Transform child out of bounds");
			}
			return children[index];
		}

		// A direct child by name, or a path "a/b" of them; inactive children included.
		public Transform Find(string name)
		{
			Transform t = this;
			foreach (string part in name.Split('/'))
			{
				if (part.Length == 0)
				{
					continue;
				}
				Transform next = null;
				foreach (Transform c in t.children)
				{
					if (c.gameObject.name == part)
					{
						next = c;
						break;
					}
				}
				if (next == null)
				{
					return null;
				}
				t = next;
			}
			return t;
		}

		public Transform FindChild(string name)
		{
			return Find(name);
		}

		// True for this transform and its descendants.
		public bool IsChildOf(Transform parent)
		{
			for (Transform t = this; (object)t != null; t = t.parentField)
			{
				if (t == parent)
				{
					return true;
				}
			}
			return false;
		}

		public int GetSiblingIndex()
		{
			// A root transform always reports 0 here, unlike Unity, which gives its index among
			// the scene's root objects.
			return (object)parentField == null ? 0 : parentField.children.IndexOf(this);
		}

		public void SetSiblingIndex(int index)
		{
			if ((object)parentField == null)
			{
				// Root transforms are left in place here, unlike Unity, which reorders them among
				// the scene's root objects.
				return;
			}
			List<Transform> list = parentField.children;
			list.Remove(this);
			list.Insert(System.Math.Max(0, System.Math.Min(index, list.Count)), this);
		}

		public void SetAsFirstSibling()
		{
			SetSiblingIndex(0);
		}

		public void SetAsLastSibling()
		{
			SetSiblingIndex(int.MaxValue);
		}

		public void DetachChildren()
		{
			foreach (Transform c in children.ToArray())
			{
				c.SetParent(null, true);
			}
		}

		public IEnumerator GetEnumerator()
		{
			return children.ToArray().GetEnumerator();
		}

		static Vector3 Mul(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z);
		}

		static Vector3 Div(Vector3 a, Vector3 b)
		{
			return new Vector3(b.x != 0f ? a.x / b.x : 0f, b.y != 0f ? a.y / b.y : 0f, b.z != 0f ? a.z / b.z : 0f);
		}
	}
}
