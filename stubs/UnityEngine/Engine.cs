// Stand-in for the Unity player's loop (host API): scene and prefab registration, scene loads, frames, life cycle, coroutines, Invoke and Destroy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	// The host's handle on the engine; the internal part runs the scripts in Unity's order.
	public static class Engine
	{
		public static string ResourcesPath = Directory.Exists(Path.Combine(AppContext.BaseDirectory, "Resources"))
			? Path.Combine(AppContext.BaseDirectory, "Resources")
			: Path.Combine(Directory.GetCurrentDirectory(), "Resources");

		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>(StringComparer.OrdinalIgnoreCase);
		static readonly Dictionary<string, string> sceneNames = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
		static readonly Dictionary<string, Func<GameObject>> prefabs = new Dictionary<string, Func<GameObject>>(StringComparer.OrdinalIgnoreCase);
		static readonly List<KeyValuePair<string, Func<string, GameObject>>> families = new List<KeyValuePair<string, Func<string, GameObject>>>();

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static readonly List<Camera> cameras = new List<Camera>();
		static readonly List<MonoBehaviour> starting = new List<MonoBehaviour>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<Timer> timers = new List<Timer>();
		static readonly List<KeyValuePair<Object, double>> destroys = new List<KeyValuePair<Object, double>>();
		static readonly List<Action> nextFrame = new List<Action>();
		static string pendingLoad;
		static readonly List<AsyncOperation> pendingLoadOps = new List<AsyncOperation>();
		internal static int suspend;        // > 0 while a builder (or Instantiate) runs: no Awake/OnEnable yet
		internal static int templateDepth;  // > 0 while a prefab builder runs: new objects are templates

		sealed class Timer
		{
			public MonoBehaviour owner;
			public string name;
			public MethodInfo method;
			public double due;
			public float repeat;
			public bool cancelled;
		}

		public static void RegisterScene(string name, Action builder)
		{
			scenes[name] = builder;
			sceneNames[name] = name;
		}

		public static void RegisterPrefab(string path, Func<GameObject> builder)
		{
			prefabs[path] = builder;
		}

		public static void RegisterPrefabFamily(string prefix, Func<string, GameObject> builder)
		{
			families.Add(new KeyValuePair<string, Func<string, GameObject>>(prefix, builder));
		}

		// Every live scene object (active or not), in creation order.
		public static IEnumerable<GameObject> AllObjects
		{
			get
			{
				int n = objects.Count;
				for (int i = 0; i < n && i < objects.Count; i++)
				{
					GameObject go = objects[i];
					if (!go.destroyed)
					{
						yield return go;
					}
				}
			}
		}

		// By name or path "A/B/C", inactive objects included.
		public static GameObject Find(string nameOrPath)
		{
			string path = nameOrPath.TrimStart('/');
			int slash = path.IndexOf('/');
			string first = slash < 0 ? path : path.Substring(0, slash);
			GameObject found = null;
			foreach (GameObject go in AllObjects)
			{
				Transform t = go.name != first ? null : slash < 0 ? go.transform : go.transform.Find(path.Substring(slash + 1));
				if (t == null)
				{
					continue;
				}
				if (go.transform.parent == null)
				{
					return t.gameObject;
				}
				found = found ?? t.gameObject;
			}
			return found;
		}

		internal static bool HasScene(string name)
		{
			return scenes.ContainsKey(name);
		}

		// Destroys every object not kept by DontDestroyOnLoad, then runs the builder; Awake/OnEnable follow for the new objects.
		public static void LoadScene(string name)
		{
			Action builder;
			if (!scenes.TryGetValue(name, out builder))
			{
				throw new InvalidOperationException("Scene '" + name + "' is not registered");
			}
			foreach (GameObject go in objects.ToArray())
			{
				if (!go.destroyed && go.transform.parent == null && !go.keepOnLoad)
				{
					DestroyNow(go);
				}
			}
			Compact();
			Application.loadedLevelName = sceneNames[name];
			suspend++;
			try
			{
				builder();
			}
			finally
			{
				suspend--;
			}
			WakeAll();
		}

		// A plug-in's answer, delivered in the next frame's update as the plug-in's message is.
		internal static void NextFrame(Action answer)
		{
			nextFrame.Add(answer);
		}

		internal static void QueueLoad(string name, AsyncOperation op)
		{
			if (!scenes.ContainsKey(name))
			{
				throw new InvalidOperationException("Scene '" + name + "' is not registered");
			}
			pendingLoad = name;
			if (op != null)
			{
				pendingLoadOps.Add(op);
			}
		}

		// The template a prefab builder makes for the path (null when none is registered).
		internal static GameObject BuildPrefab(string path)
		{
			Func<GameObject> builder;
			if (!prefabs.TryGetValue(path, out builder))
			{
				string best = null;
				foreach (KeyValuePair<string, Func<string, GameObject>> f in families)
				{
					if (path.StartsWith(f.Key, StringComparison.OrdinalIgnoreCase) && (best == null || f.Key.Length > best.Length))
					{
						best = f.Key;
						Func<string, GameObject> fb = f.Value;
						builder = () => fb(path);
					}
				}
			}
			return builder == null ? null : BuildTemplate(builder);
		}

		internal static GameObject BuildTemplate(Func<GameObject> builder)
		{
			templateDepth++;
			suspend++;
			try
			{
				return builder();
			}
			finally
			{
				suspend--;
				templateDepth--;
			}
		}

		public static void Run(float seconds)
		{
			int frames = (int)Math.Ceiling(seconds * 60f - 1e-4);
			for (int i = 0; i < frames; i++)
			{
				Step();
			}
		}

		// One frame, in Unity's order.
		public static void Step()
		{
			Action[] due = nextFrame.ToArray();
			nextFrame.Clear();
			Time.BeginFrame();
			Input.BeginFrame();
			StartPass();
			while (Time.fixedTimeD + Time.fixedDeltaTime <= Time.timeD + 1e-6)
			{
				Time.fixedTimeD += Time.fixedDeltaTime;
				Time.inFixedStep = true;
				try
				{
					Pass("FixedUpdate");
					try
					{
						Physics2D.Simulate(Time.fixedDeltaTime);
					}
					catch (Exception e)
					{
						LogException(e);
					}
				}
				finally
				{
					Time.inFixedStep = false;
				}
			}
			StartPass();
			Pass("Update");
			foreach (Action a in due)
			{
				try
				{
					a();
				}
				catch (Exception e)
				{
					LogException(e);
				}
			}
			CoroutinePass();
			TimerPass();
			Pass("LateUpdate");
			GUI.texts.Clear();
			Pass("OnGUI");
			EndOfFrame();
		}

		// Destroys everything (kept objects too) and clears the engine's state; the registrations stay.
		public static void Reset()
		{
			foreach (GameObject go in objects.ToArray())
			{
				if (!go.destroyed && go.transform.parent == null)
				{
					DestroyNow(go);
				}
			}
			objects.Clear();
			behaviours.Clear();
			cameras.Clear();
			starting.Clear();
			Physics2D.Reset();
			GUI.Reset();
			coroutines.Clear();
			nextFrame.Clear();
			timers.Clear();
			destroys.Clear();
			pendingLoad = null;
			pendingLoadOps.Clear();
			suspend = 0;
			templateDepth = 0;
			Time.Reset();
			Input.Reset();
			Resources.Reset();
			Application.Reset();
		}

		// ---- life cycle ----

		// Brings one behaviour in line with its object's state: Awake once active, OnEnable/OnDisable as it turns on and off.
		internal static void Sync(MonoBehaviour b)
		{
			GameObject go = b.m_GameObject;
			if (b.destroyed || (object)go == null || go.isTemplate || go.dying || suspend > 0)
			{
				return;
			}
			bool active = go.activeInHierarchy;
			if (active && !b.awoken)
			{
				b.awoken = true;
				Call(b, "Awake");
				active = go.activeInHierarchy;
			}
			bool on = active && b.m_Enabled && b.awoken && !b.destroyed;
			if (on && !b.isOn)
			{
				b.isOn = true;
				if (!b.startQueued)
				{
					b.startQueued = true;
					starting.Add(b);
				}
				Call(b, "OnEnable");
			}
			else if (!on && b.isOn)
			{
				b.isOn = false;
				Call(b, "OnDisable");
			}
			if (!active)
			{
				StopCoroutines(b, null);
			}
		}

		internal static void SyncTree(GameObject go)
		{
			if (suspend > 0 || go.isTemplate)
			{
				return;
			}
			foreach (Component c in go.components.ToArray())
			{
				if (c is MonoBehaviour)
				{
					Sync((MonoBehaviour)c);
				}
			}
			foreach (Transform t in go.transform.children.ToArray())
			{
				SyncTree(t.gameObject);
			}
		}

		static void WakeAll()
		{
			int n = behaviours.Count;
			for (int i = 0; i < n; i++)
			{
				Sync(behaviours[i]);
			}
		}

		static void StartPass()
		{
			if (starting.Count == 0)
			{
				return;
			}
			MonoBehaviour[] list = starting.ToArray();
			foreach (MonoBehaviour b in list)
			{
				if (b.destroyed || b.m_GameObject.destroyed)
				{
					starting.Remove(b);
				}
				else if (b.isOn)
				{
					starting.Remove(b);
					b.started = true;
					object r = Call(b, "Start");
					if (r is IEnumerator)
					{
						StartCoroutine(b, (IEnumerator)r, "Start");
					}
				}
			}
		}

		// Calls a life-cycle method on every started behaviour that is enabled on an active object.
		static void Pass(string method)
		{
			int n = behaviours.Count;
			for (int i = 0; i < n; i++)
			{
				MonoBehaviour b = behaviours[i];
				if (b.isOn && b.started && !b.destroyed)
				{
					MethodInfo m = LifeMethod(b.GetType(), method);
					if (m != null)
					{
						Call(b, m, null);
					}
				}
			}
		}

		static void EndOfFrame()
		{
			bool again = true;
			while (again)
			{
				again = false;
				for (int i = 0; i < destroys.Count; i++)
				{
					if (destroys[i].Value <= Time.timeD + 1e-6)
					{
						Object o = destroys[i].Key;
						destroys.RemoveAt(i);
						DestroyNow(o);
						again = true;
						break;
					}
				}
			}
			Compact();
			if (pendingLoad != null)
			{
				string name = pendingLoad;
				pendingLoad = null;
				try
				{
					LoadScene(name);
				}
				catch (Exception e)
				{
					LogException(e);
				}
				foreach (AsyncOperation op in pendingLoadOps)
				{
					op.done = true;
				}
				pendingLoadOps.Clear();
			}
		}

		static void Compact()
		{
			objects.RemoveAll(o => o.destroyed);
			behaviours.RemoveAll(b => b.destroyed);
			cameras.RemoveAll(c => c.destroyed);
			coroutines.RemoveAll(c => c.done);
			timers.RemoveAll(t => t.cancelled);
		}

		internal static void QueueDestroy(Object obj, float t)
		{
			if (Object.IsNull(obj))
			{
				return;
			}
			if (obj is GameObject && ((GameObject)obj).isTemplate || obj is Component && ((Component)obj).m_GameObject.isTemplate)
			{
				Debug.LogError("Destroying assets is not permitted to avoid data loss.");
				return;
			}
			destroys.Add(new KeyValuePair<Object, double>(obj, t > 0f ? Time.timeD + t : double.MinValue));
		}

		// Destroys now: a GameObject with its children, or one component. OnDisable/OnDestroy run while the objects still live.
		internal static void DestroyNow(Object o)
		{
			if (Object.IsNull(o))
			{
				return;
			}
			GameObject go = o as GameObject;
			if (go != null)
			{
				if (go.dying)
				{
					return;
				}
				List<GameObject> tree = new List<GameObject>();
				Collect(go, tree);
				foreach (GameObject g in tree)
				{
					foreach (Component c in g.components.ToArray())
					{
						EndBehaviour(c);
					}
				}
				go.transform.AttachTo(null);
				foreach (GameObject g in tree)
				{
					g.destroyed = true;
					foreach (Component c in g.components)
					{
						c.destroyed = true;
					}
				}
				return;
			}
			Component comp = o as Component;
			if (comp != null)
			{
				if (comp is Transform)
				{
					Debug.LogError("Destroying the Transform component is not allowed.");
					return;
				}
				EndBehaviour(comp);
				comp.m_GameObject.components.Remove(comp);
				comp.destroyed = true;
				return;
			}
			o.destroyed = true;
		}

		static void Collect(GameObject go, List<GameObject> tree)
		{
			go.dying = true;
			tree.Add(go);
			foreach (Transform t in go.transform.children)
			{
				Collect(t.gameObject, tree);
			}
		}

		static void EndBehaviour(Component c)
		{
			MonoBehaviour b = c as MonoBehaviour;
			if (b != null && !b.destroyed)
			{
				if (b.isOn)
				{
					b.isOn = false;
					Call(b, "OnDisable");
				}
				if (b.awoken)
				{
					Call(b, "OnDestroy");
				}
				StopCoroutines(b, null);
				CancelTimers(b, null);
			}
		}

		// ---- reflection ----

		static readonly Dictionary<Type, Dictionary<string, MethodInfo[]>> methodCache = new Dictionary<Type, Dictionary<string, MethodInfo[]>>();

		// Instance methods of that name with 0 or 1 parameter, any access, most derived class first.
		static MethodInfo[] Methods(Type type, string name)
		{
			Dictionary<string, MethodInfo[]> byName;
			if (!methodCache.TryGetValue(type, out byName))
			{
				byName = new Dictionary<string, MethodInfo[]>();
				methodCache[type] = byName;
			}
			MethodInfo[] r;
			if (!byName.TryGetValue(name, out r))
			{
				List<MethodInfo> found = new List<MethodInfo>();
				for (Type t = type; t != null && t != typeof(Object); t = t.BaseType)
				{
					foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						if (m.Name == name && !m.IsGenericMethodDefinition && m.GetParameters().Length <= 1)
						{
							found.Add(m);
						}
					}
				}
				r = found.ToArray();
				byName[name] = r;
			}
			return r;
		}

		static MethodInfo LifeMethod(Type type, string name)
		{
			foreach (MethodInfo m in Methods(type, name))
			{
				if (m.GetParameters().Length == 0)
				{
					return m;
				}
			}
			return null;
		}

		// The receiver for a message: one parameter taking the value, else none, else one parameter.
		internal static MethodInfo MessageMethod(Type type, string name, object value)
		{
			MethodInfo none = null;
			MethodInfo one = null;
			foreach (MethodInfo m in Methods(type, name))
			{
				ParameterInfo[] ps = m.GetParameters();
				if (ps.Length == 1)
				{
					if (value != null && ps[0].ParameterType.IsInstanceOfType(value))
					{
						return m;
					}
					one = one ?? m;
				}
				else
				{
					none = none ?? m;
				}
			}
			return none ?? one;
		}

		static object Call(MonoBehaviour b, string method)
		{
			MethodInfo m = LifeMethod(b.GetType(), method);
			return m == null ? null : Call(b, m, null);
		}

		// Runs a script method; an exception is written as Unity's console shows it, and the frame goes on.
		internal static object Call(object target, MethodInfo m, object[] args)
		{
			try
			{
				return m.Invoke(target, args);
			}
			catch (Exception e)
			{
				LogException(e);
				return null;
			}
		}

		internal static void LogException(Exception e)
		{
			while (e is TargetInvocationException && e.InnerException != null)
			{
				e = e.InnerException;
			}
			// Only the exception's type, message and first stack-trace line reach standard output,
			// whereas Unity logs the full trace.
			string line = e.GetType().Name + ": " + e.Message;
			string trace = e.StackTrace;
			if (trace != null)
			{
				string first = trace.Split('\n')[0].Trim();
				line += "\n  " + first;
			}
			Console.WriteLine(line);
		}

		// Sends to every MonoBehaviour of an active object; true when one had the method.
		internal static bool Deliver(GameObject go, string name, object value)
		{
			if (go.destroyed || !go.activeInHierarchy)
			{
				return false;
			}
			bool got = false;
			foreach (Component c in go.components.ToArray())
			{
				MonoBehaviour b = c as MonoBehaviour;
				if (b == null || b.destroyed)
				{
					continue;
				}
				MethodInfo m = MessageMethod(b.GetType(), name, value);
				if (m == null)
				{
					continue;
				}
				got = true;
				object[] args = null;
				ParameterInfo[] ps = m.GetParameters();
				if (ps.Length == 1)
				{
					object v = value;
					if (v == null && ps[0].ParameterType.IsValueType)
					{
						v = Activator.CreateInstance(ps[0].ParameterType);
					}
					args = new object[] { v };
				}
				object r = Call(b, m, args);
				if (r is IEnumerator)
				{
					StartCoroutine(b, (IEnumerator)r, name);
				}
			}
			return got;
		}

		internal static void CheckReceiver(bool got, string name, SendMessageOptions options)
		{
			if (!got && options == SendMessageOptions.RequireReceiver)
			{
				// This stub throws, whereas Unity logs this message as an error and lets the
				// caller carry on.
				throw new Exception("SendMessage " + name + " has no receiver!");
			}
		}

		// ---- coroutines ----

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
		{
			if (routine == null)
			{
				return null;
			}
			if (!owner.m_GameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
				return null;
			}
			Coroutine c = new Coroutine { routine = routine, owner = owner, methodName = methodName };
			coroutines.Add(c);
			Advance(c);
			return c;
		}

		// Runs the routine to its next yield and notes what it waits for.
		static void Advance(Coroutine c)
		{
			while (!c.done)
			{
				c.frame = Time.frameCount;
				bool more;
				try
				{
					more = c.routine.MoveNext();
				}
				catch (Exception e)
				{
					LogException(e);
					more = false;
				}
				if (c.done)
				{
					return;
				}
				if (!more)
				{
					Finish(c);
					return;
				}
				object y = c.routine.Current;
				c.wait = y;
				if (y is WaitForSeconds)
				{
					c.until = Time.timeD + ((WaitForSeconds)y).seconds;
				}
				else if (y is IEnumerator)
				{
					Coroutine child = StartCoroutine(c.owner, (IEnumerator)y, null);
					c.wait = child;
					if (child == null || child.done)
					{
						continue;
					}
					child.waiter = c;
				}
				else if (y is Coroutine)
				{
					Coroutine other = (Coroutine)y;
					if (other.done)
					{
						continue;
					}
					other.waiter = c;
				}
				else if (y is WWW)
				{
					((WWW)y).WaitDone();
				}
				return;
			}
		}

		static void Finish(Coroutine c)
		{
			c.done = true;
			Coroutine w = c.waiter;
			if (w != null && !w.done && w.wait == c && !Object.IsNull(w.owner) && w.owner.m_GameObject.activeInHierarchy)
			{
				Advance(w);
			}
		}

		static bool Ready(Coroutine c)
		{
			if (c.frame == Time.frameCount)
			{
				return false;
			}
			object w = c.wait;
			if (w is WaitForSeconds)
			{
				return Time.timeD + 1e-6 >= c.until;
			}
			if (w is Coroutine)
			{
				return ((Coroutine)w).done;
			}
			if (w is AsyncOperation)
			{
				return ((AsyncOperation)w).isDone;
			}
			if (w is WWW)
			{
				return ((WWW)w).isDone;
			}
			return true;
		}

		static void CoroutinePass()
		{
			int n = coroutines.Count;
			for (int i = 0; i < n; i++)
			{
				Coroutine c = coroutines[i];
				if (c.done)
				{
					continue;
				}
				if (Object.IsNull(c.owner) || !c.owner.m_GameObject.activeInHierarchy)
				{
					c.done = true;
					continue;
				}
				if (Ready(c))
				{
					Advance(c);
				}
			}
		}

		internal static void StopCoroutines(MonoBehaviour owner, Predicate<Coroutine> which)
		{
			foreach (Coroutine c in coroutines)
			{
				if (c.owner == (object)owner && !c.done && (which == null || which(c)))
				{
					c.done = true;
				}
			}
		}

		// ---- Invoke ----

		internal static void AddTimer(MonoBehaviour owner, string name, float time, float repeat)
		{
			MethodInfo m = LifeMethod(owner.GetType(), name);
			if (m == null)
			{
				Debug.LogError("Trying to Invoke method: " + owner.GetType().Name + "." + name + " couldn't be called.");
				return;
			}
			timers.Add(new Timer { owner = owner, name = name, method = m, due = Time.timeD + time, repeat = repeat });
		}

		internal static void CancelTimers(MonoBehaviour owner, string name)
		{
			foreach (Timer t in timers)
			{
				if (t.owner == (object)owner && (name == null || t.name == name))
				{
					t.cancelled = true;
				}
			}
		}

		internal static bool HasTimer(MonoBehaviour owner, string name)
		{
			foreach (Timer t in timers)
			{
				if (t.owner == (object)owner && !t.cancelled && (name == null || t.name == name))
				{
					return true;
				}
			}
			return false;
		}

		// Due timers run in the order they were set; a repeating one catches up at most a few times a frame.
		static void TimerPass()
		{
			int n = timers.Count;
			for (int i = 0; i < n; i++)
			{
				Timer t = timers[i];
				for (int k = 0; k < 10 && !t.cancelled && t.due <= Time.timeD + 1e-6; k++)
				{
					if (Object.IsNull(t.owner))
					{
						t.cancelled = true;
						break;
					}
					if (t.repeat > 0f)
					{
						t.due += t.repeat;
					}
					else
					{
						t.cancelled = true;
					}
					Call(t.owner, t.method, null);
				}
			}
		}
	}
}
