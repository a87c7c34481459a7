// Stand-in for UnityEngine's GameObject: name, tag, layer, active flag, ordered components, messages and the static finds.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	// A scene object (or, made while a prefab builder runs, a template asset) with its Transform first among its components.
	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal readonly Transform m_Transform;
		internal bool activeSelfField = true;
		internal bool isTemplate;
		internal bool keepOnLoad;
		internal bool dying;
		string m_Tag = "Untagged";
		public int layer;

		public GameObject() : this("New Game Object")
		{
		}

		public GameObject(string name)
		{
			this.name = name;
			isTemplate = Engine.templateDepth > 0;
			m_Transform = new Transform();
			Attach(m_Transform);
			if (!isTemplate)
			{
				Engine.objects.Add(this);
			}
		}

		public GameObject(string name, params Type[] components) : this(name)
		{
			foreach (Type t in components)
			{
				AddComponent(t);
			}
		}

		public Transform transform { get { return m_Transform; } }
		public GameObject gameObject { get { return this; } }

		public string tag
		{
			get { return m_Tag; }
			// Any tag is accepted here and null becomes "Untagged", unlike Unity, which throws
			// when the tag is not defined in the project.
			set { m_Tag = value ?? "Untagged"; }
		}

		public bool CompareTag(string tag)
		{
			// A tag that is not defined simply gives false here, unlike Unity, which also logs an
			// error.
			return m_Tag == tag;
		}

		public bool activeSelf { get { return activeSelfField; } }

		// Templates (prefab assets) are never active in a hierarchy.
		public bool activeInHierarchy
		{
			get
			{
				for (Transform t = m_Transform; (object)t != null; t = t.parentField)
				{
					GameObject go = t.gameObject;
					if (!go.activeSelfField || go.isTemplate)
					{
						return false;
					}
				}
				return true;
			}
		}

		public void SetActive(bool value)
		{
			if (activeSelfField == value)
			{
				return;
			}
			activeSelfField = value;
			Engine.SyncTree(this);
		}

		internal void Attach(Component c)
		{
			c.m_GameObject = this;
			components.Add(c);
			if (!isTemplate)
			{
				if (c is MonoBehaviour)
				{
					Engine.behaviours.Add((MonoBehaviour)c);
				}
				if (c is Camera)
				{
					Engine.cameras.Add((Camera)c);
				}
			}
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		// Adds the type's required components first; a MonoBehaviour on an active object wakes at once (unless a builder runs).
		public Component AddComponent(Type type)
		{
			foreach (object a in type.GetCustomAttributes(true))
			{
				if (a.GetType().Name != "RequireComponent")
				{
					continue;
				}
				foreach (FieldInfo f in a.GetType().GetFields())
				{
					Type need = f.GetValue(a) as Type;
					if (need != null && GetComponent(need) == null)
					{
						AddComponent(need);
					}
				}
			}
			Component c = (Component)Activator.CreateInstance(type, true);
			Attach(c);
			if (c is MonoBehaviour)
			{
				Engine.Sync((MonoBehaviour)c);
			}
			return c;
		}

		public T GetComponent<T>()
		{
			return (T)(object)GetComponent(typeof(T));
		}

		public Component GetComponent(Type type)
		{
			foreach (Component c in components)
			{
				if (type.IsInstanceOfType(c))
				{
					return c;
				}
			}
			return null;
		}

		public Component GetComponent(string type)
		{
			foreach (Component c in components)
			{
				if (c.GetType().Name == type || c.GetType().FullName == type)
				{
					return c;
				}
			}
			return null;
		}

		public T[] GetComponents<T>()
		{
			return Cast<T>(GetComponents(typeof(T)));
		}

		public Component[] GetComponents(Type type)
		{
			List<Component> r = new List<Component>();
			foreach (Component c in components)
			{
				if (type.IsInstanceOfType(c))
				{
					r.Add(c);
				}
			}
			return r.ToArray();
		}

		public T GetComponentInChildren<T>()
		{
			return (T)(object)GetComponentInChildren(typeof(T));
		}

		public Component GetComponentInChildren(Type type)
		{
			Component[] all = GetComponentsInChildren(type, false);
			return all.Length > 0 ? all[0] : null;
		}

		public T[] GetComponentsInChildren<T>()
		{
			return GetComponentsInChildren<T>(false);
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive)
		{
			return Cast<T>(GetComponentsInChildren(typeof(T), includeInactive));
		}

		// This object and its descendants, depth first (inactive ones only when asked).
		public Component[] GetComponentsInChildren(Type type, bool includeInactive)
		{
			List<Component> r = new List<Component>();
			Collect(this, type, includeInactive, r);
			return r.ToArray();
		}

		static void Collect(GameObject go, Type type, bool includeInactive, List<Component> r)
		{
			if (!includeInactive && !go.activeInHierarchy)
			{
				return;
			}
			foreach (Component c in go.components)
			{
				if (type.IsInstanceOfType(c))
				{
					r.Add(c);
				}
			}
			foreach (Transform t in go.m_Transform.children)
			{
				Collect(t.gameObject, type, includeInactive, r);
			}
		}

		public T GetComponentInParent<T>()
		{
			return (T)(object)GetComponentInParent(typeof(T));
		}

		// This object or the nearest ancestor that has one (active objects only).
		public Component GetComponentInParent(Type type)
		{
			for (Transform t = m_Transform; (object)t != null; t = t.parentField)
			{
				if (!t.gameObject.activeInHierarchy)
				{
					continue;
				}
				Component c = t.gameObject.GetComponent(type);
				if (c != null)
				{
					return c;
				}
			}
			return null;
		}

		internal static T[] Cast<T>(Component[] all)
		{
			T[] r = new T[all.Length];
			for (int i = 0; i < all.Length; i++)
			{
				r[i] = (T)(object)all[i];
			}
			return r;
		}

		public Collider2D collider2D { get { return GetComponent<Collider2D>(); } }
		public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }

		// Messages: by reflection on every MonoBehaviour (enabled or not) of active objects.
		public void SendMessage(string methodName)
		{
			SendMessage(methodName, null, SendMessageOptions.RequireReceiver);
		}

		public void SendMessage(string methodName, object value)
		{
			SendMessage(methodName, value, SendMessageOptions.RequireReceiver);
		}

		public void SendMessage(string methodName, SendMessageOptions options)
		{
			SendMessage(methodName, null, options);
		}

		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			bool got = Engine.Deliver(this, methodName, value);
			Engine.CheckReceiver(got, methodName, options);
		}

		public void BroadcastMessage(string methodName)
		{
			BroadcastMessage(methodName, null, SendMessageOptions.RequireReceiver);
		}

		public void BroadcastMessage(string methodName, object value)
		{
			BroadcastMessage(methodName, value, SendMessageOptions.RequireReceiver);
		}

		public void BroadcastMessage(string methodName, SendMessageOptions options)
		{
			BroadcastMessage(methodName, null, options);
		}

		public void BroadcastMessage(string methodName, object value, SendMessageOptions options)
		{
			Engine.CheckReceiver(Broadcast(this, methodName, value), methodName, options);
		}

		static bool Broadcast(GameObject go, string methodName, object value)
		{
			bool got = Engine.Deliver(go, methodName, value);
			foreach (Transform t in go.m_Transform.children.ToArray())
			{
				got |= Broadcast(t.gameObject, methodName, value);
			}
			return got;
		}

		public void SendMessageUpwards(string methodName)
		{
			SendMessageUpwards(methodName, null, SendMessageOptions.RequireReceiver);
		}

		public void SendMessageUpwards(string methodName, object value)
		{
			SendMessageUpwards(methodName, value, SendMessageOptions.RequireReceiver);
		}

		public void SendMessageUpwards(string methodName, SendMessageOptions options)
		{
			SendMessageUpwards(methodName, null, options);
		}

		public void SendMessageUpwards(string methodName, object value, SendMessageOptions options)
		{
			bool got = false;
			for (Transform t = m_Transform; (object)t != null; t = t.parentField)
			{
				got |= Engine.Deliver(t.gameObject, methodName, value);
			}
			Engine.CheckReceiver(got, methodName, options);
		}

		// An active object by name, or by path "A/B" ("/A/B": A is a root).
		public static GameObject Find(string name)
		{
			if (name == null)
			{
				return null;
			}
			bool rooted = name.StartsWith("/");
			string path = rooted ? name.Substring(1) : name;
			int slash = path.IndexOf('/');
			string first = slash < 0 ? path : path.Substring(0, slash);
			foreach (GameObject go in Engine.AllObjects)
			{
				if (go.name != first || !go.activeInHierarchy || (rooted && (object)go.m_Transform.parentField != null))
				{
					continue;
				}
				Transform t = slash < 0 ? go.m_Transform : go.m_Transform.Find(path.Substring(slash + 1));
				if (t != null && t.gameObject.activeInHierarchy)
				{
					return t.gameObject;
				}
			}
			return null;
		}

		public static GameObject FindWithTag(string tag)
		{
			return FindGameObjectWithTag(tag);
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			GameObject[] all = FindGameObjectsWithTag(tag);
			return all.Length > 0 ? all[0] : null;
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			// A tag that is not defined gives an empty array here (and null from
			// FindGameObjectWithTag), unlike Unity, which throws.
			List<GameObject> r = new List<GameObject>();
			foreach (GameObject go in Engine.AllObjects)
			{
				if (go.m_Tag == tag && go.activeInHierarchy)
				{
					r.Add(go);
				}
			}
			return r.ToArray();
		}
	}
}
