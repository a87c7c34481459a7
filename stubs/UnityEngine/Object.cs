// Stand-in for UnityEngine's Object: names, Unity's null for destroyed objects, Instantiate (whole hierarchies), Destroy and FindObjectOfType.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	// Base of every engine object; a destroyed object compares equal to null, as in Unity.
	public class Object
	{
		string m_Name = "";
		internal bool destroyed;

		public virtual string name
		{
			get { return m_Name; }
			set { m_Name = value; }
		}

		public override string ToString()
		{
			return name + " (" + GetType().FullName + ")";
		}

		internal static bool IsNull(Object o)
		{
			return ReferenceEquals(o, null) || o.destroyed;
		}

		public static implicit operator bool(Object o)
		{
			return !IsNull(o);
		}

		public static bool operator ==(Object a, Object b)
		{
			bool an = IsNull(a);
			bool bn = IsNull(b);
			if (an || bn)
			{
				return an && bn;
			}
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		// Same object, or a destroyed one against null; the hash is the identity's.
		public override bool Equals(object other)
		{
			return ReferenceEquals(this, other) || (other == null && destroyed);
		}

		public override int GetHashCode()
		{
			return RuntimeHelpers.GetHashCode(this);
		}

		public static Object Instantiate(Object original)
		{
			return Cloner.Clone(original, false, default(Vector3), default(Quaternion));
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			return Cloner.Clone(original, true, position, rotation);
		}

		public static void Destroy(Object obj)
		{
			Engine.QueueDestroy(obj, 0f);
		}

		public static void Destroy(Object obj, float t)
		{
			Engine.QueueDestroy(obj, t);
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject;
			if (go == null && target is Component)
			{
				go = ((Component)target).gameObject;
			}
			if (!IsNull(go))
			{
				// Unity leaves an object that is not a root in place and only logs a warning,
				// while this stub marks the root of its hierarchy, so the whole tree is kept.
				go.transform.root.gameObject.keepOnLoad = true;
			}
		}

		public static Object FindObjectOfType(Type type)
		{
			Object[] all = FindObjectsOfType(type);
			return all.Length > 0 ? all[0] : null;
		}

		public static T FindObjectOfType<T>() where T : Object
		{
			return (T)FindObjectOfType(typeof(T));
		}

		// Active objects (or their components) of the type, in creation order.
		public static Object[] FindObjectsOfType(Type type)
		{
			List<Object> found = new List<Object>();
			foreach (GameObject go in Engine.AllObjects)
			{
				if (!go.activeInHierarchy)
				{
					continue;
				}
				if (type.IsInstanceOfType(go))
				{
					found.Add(go);
				}
				foreach (Component c in go.components)
				{
					if (type.IsInstanceOfType(c))
					{
						found.Add(c);
					}
				}
			}
			return found.ToArray();
		}

		public static T[] FindObjectsOfType<T>() where T : Object
		{
			Object[] all = FindObjectsOfType(typeof(T));
			T[] r = new T[all.Length];
			for (int i = 0; i < all.Length; i++)
			{
				r[i] = (T)all[i];
			}
			return r;
		}
	}

	// Instantiate's copy: the GameObject tree with every component's fields; references into the tree point at the copy.
	static class Cloner
	{
		internal static Object Clone(Object original, bool placed, Vector3 position, Quaternion rotation)
		{
			if (Object.IsNull(original))
			{
				throw new ArgumentException("The Object you want to instantiate is null.");
			}
			GameObject src = original as GameObject;
			if (src == null && original is Component)
			{
				src = ((Component)original).gameObject;
			}
			if (src == null)
			{
				// A clone of anything other than a GameObject or Component is shallow here, so its
				// lists and arrays stay shared with the original; Unity's Instantiate gives the
				// copy its own serialized data.
				Object copy = (Object)typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(original, null);
				copy.name = original.name + "(Clone)";
				return copy;
			}
			Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			GameObject root;
			Engine.suspend++;
			try
			{
				root = CopyTree(src, null, map);
				foreach (KeyValuePair<object, object> p in map)
				{
					if (p.Key is Component && !(p.Key is Transform))
					{
						CopyFields((Component)p.Key, (Component)p.Value, map);
					}
				}
				root.name = src.name + "(Clone)";
				root.transform.position = placed ? position : src.transform.position;
				root.transform.rotation = placed ? rotation : src.transform.rotation;
			}
			finally
			{
				Engine.suspend--;
			}
			Engine.SyncTree(root);
			return original is GameObject ? root : (Object)map[original];
		}

		static GameObject CopyTree(GameObject src, Transform parent, Dictionary<object, object> map)
		{
			GameObject go = new GameObject(src.name);
			go.tag = src.tag;
			go.layer = src.layer;
			go.activeSelfField = src.activeSelf;
			map[src] = go;
			Transform t = go.transform;
			map[src.transform] = t;
			t.localPositionRaw = src.transform.localPositionRaw;
			t.localRotationRaw = src.transform.localRotationRaw;
			t.localScale = src.transform.localScale;
			if (parent != null)
			{
				t.AttachTo(parent);
			}
			foreach (Component c in src.components)
			{
				if (!(c is Transform))
				{
					Component n = (Component)Activator.CreateInstance(c.GetType(), true);
					go.Attach(n);
					map[c] = n;
				}
			}
			foreach (Transform child in src.transform.children)
			{
				CopyTree(child.gameObject, t, map);
			}
			return go;
		}

		// All instance fields below the engine's own classes; Behaviour.enabled too.
		static void CopyFields(Component src, Component dst, Dictionary<object, object> map)
		{
			if (src is Behaviour)
			{
				((Behaviour)dst).m_Enabled = ((Behaviour)src).m_Enabled;
			}
			// Unlike Unity, which copies only serialized fields, this loop copies every instance
			// field, private and non-serialized ones included, so the clone also carries over
			// runtime state such as counters and caches.
			for (Type t = src.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (typeof(Delegate).IsAssignableFrom(f.FieldType))
					{
						continue;
					}
					object v = f.GetValue(src);
					if (v != null && !(v is Array) && !(v is Object) && !IsList(v.GetType()) && v is ICollection)
					{
						continue;   // dictionaries, sets, queues: the clone keeps its own (fresh) one, as Unity does not copy them
					}
					f.SetValue(dst, CopyValue(v, map));
				}
			}
		}

		static bool IsList(Type t)
		{
			return t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>);
		}

		static object CopyValue(object v, Dictionary<object, object> map)
		{
			if (v == null)
			{
				return null;
			}
			object mapped;
			if (v is Object)
			{
				return map.TryGetValue(v, out mapped) ? mapped : v;
			}
			if (v is Array)
			{
				Array a = (Array)((Array)v).Clone();
				if (!v.GetType().GetElementType().IsValueType && a.Rank == 1)
				{
					for (int i = 0; i < a.Length; i++)
					{
						a.SetValue(CopyValue(a.GetValue(i), map), i);
					}
				}
				return a;
			}
			if (IsList(v.GetType()))
			{
				IList list = (IList)Activator.CreateInstance(v.GetType());
				foreach (object e in (IList)v)
				{
					list.Add(CopyValue(e, map));
				}
				return list;
			}
			// Any other reference value, such as an instance of a plain serializable class, is
			// shared with the original here, whereas Unity gives the clone its own copy of such an
			// object.
			return v;
		}
	}
}
