// Stand-in for Unity's player loop: the objects of the scene, the lifecycle messages, SendMessage, Invoke,
// coroutines, Instantiate/Destroy, scene loading and the frame step the host drives.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public static List<GameObject> objects = new List<GameObject>();
		internal static List<Object> destroyQueue = new List<Object>();
		internal static bool buildingPrefab;
		static int building;
		static List<GameObject> built = new List<GameObject>();
		public static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static string pendingScene;
		internal static AsyncOperation pendingOperation;
		public const float FrameTime = 1f / 60f;
		public const float FixedTime = 0.02f;
		static float fixedAccumulator;

		/// <summary>Objects created between BeginScene and EndScene wake up together at EndScene, after the
		/// host has set their inspector values, as a loaded scene does.</summary>
		public static void BeginScene() { building++; }
		public static void EndScene()
		{
			if (--building > 0) return;
			List<GameObject> list = built.ToList();
			built.Clear();
			foreach (GameObject g in list) if (g.activeInHierarchy) Wake(g);
		}

		/// <summary>Objects made inside this call are prefabs: never in the scene, only copied by Instantiate.</summary>
		public static GameObject Prefab(string name, Action<GameObject> build = null)
		{
			bool was = buildingPrefab;
			buildingPrefab = true;
			try { GameObject g = new GameObject(name); build?.Invoke(g); return g; }
			finally { buildingPrefab = was; }
		}

		public static void Reset()
		{
			objects.Clear(); destroyQueue.Clear(); later.Clear(); invoking.Clear(); built.Clear(); building = 0; pendingScene = null;
			fixedAccumulator = 0; Time.Reset(); Input.Clear(); GUI.Clear(); PlayerPrefs.Clear();
			ResetStatics?.Invoke();
		}
		/// <summary>Stand-ins with static state hook here to be cleared by Reset.</summary>
		public static event Action ResetStatics;

		internal static void ComponentAdded(Component c)
		{
			GameObject g = c.gameObject;
			if (g.isPrefab) return;
			if (building > 0) { if (!built.Contains(g)) built.Add(g); return; }
			if (g.activeInHierarchy && c is Behaviour b) WakeBehaviour(b);
		}

		static void Wake(GameObject g)
		{
			foreach (Component c in g.components.ToList())
				if (c is Behaviour b && g.activeInHierarchy && !c.destroyed) WakeBehaviour(b);
			g.awake = true;
		}

		static void WakeBehaviour(Behaviour b)
		{
			if (!b.awake)
			{
				b.awake = true;
				Call(b, "Awake");
				Call(b, "Main");
			}
			if (b.enabled_ && b.gameObject.activeInHierarchy) Call(b, "OnEnable");
		}

		internal static void ActivationChanged(GameObject g, bool wasActive, bool recurse = true)
		{
			if (g.isPrefab || building > 0) return;
			bool now = g.activeInHierarchy;
			if (now == wasActive) return;
			foreach (GameObject d in recurse ? g.transform.Descendants().ToList() : new List<GameObject> { g })
			{
				bool chain = true;
				for (Transform t = d.transform; t != g.transform && chain; t = t.parent) chain = t.gameObject.activeSelf_;
				if (!chain) continue;
				foreach (Component c in d.components.ToList())
				{
					if (!(c is Behaviour b)) continue;
					if (now) WakeBehaviour(b);
					else if (b.awake && b.enabled_)
					{
						Call(b, "OnDisable");
						if (b is MonoBehaviour m) m.coroutines.Clear();
					}
				}
				if (now) d.awake = true;
				// a body whose object is switched off leaves the physics scene and comes back at rest, as in Unity
				else if (d.GetComponent<Rigidbody>() is Rigidbody r) r.Sleep();
			}
		}

		internal static GameObject Clone(GameObject source, Vector3 position)
		{
			var map = new Dictionary<Object, Object>();
			GameObject root = CloneTree(source, null, map);
			foreach (Object o in map.Values.ToList())
				if (o is Component c && !(c is Transform)) Remap(c, map);
			root.transform.position = position;
			root.name = source.name + "(Clone)";
			if (building == 0) foreach (GameObject g in root.transform.Descendants().ToList()) if (g.activeInHierarchy && !g.awake) Wake(g);
			return root;
		}

		static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject g = new GameObject(source.name, buildingPrefab);
			g.tag = source.tag; g.layer = source.layer; g.activeSelf_ = source.activeSelf_;
			if (building > 0 && !g.isPrefab) built.Add(g);
			map[source] = g;
			Transform t = g.transform, st = source.transform;
			map[st] = t;
			if (parent != null) { t.parent = parent; }
			t.localPosition = st.localPosition; t.localScale = st.localScale; t.localEulerAngles = st.localEulerAngles;
			foreach (Component c in source.components)
			{
				if (c is Transform || c.destroyed) continue;
				Component copy = (Component)c.ShallowCopy();
				copy.gameObject = g;
				if (copy is Behaviour b) { b.awake = false; b.started = false; }
				copy.OnCloned();
				g.components.Add(copy);
				map[c] = copy;
			}
			foreach (Transform child in st.children.ToList()) if (!child.gameObject.destroyed) CloneTree(child.gameObject, t, map);
			return g;
		}

		static void Remap(Component c, Dictionary<Object, Object> map)
		{
			// Only fields that hold an Object, or arrays of Objects, are pointed at the copies
			// inside the clone. Unity's Instantiate also remaps such references in List fields and
			// in nested serializable classes, and here those still point into the source.
			for (Type type = c.GetType(); type != typeof(Component) && type != null; type = type.BaseType)
				foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					object v = f.GetValue(c);
					if (v is Object o && map.TryGetValue(o, out Object to)) f.SetValue(c, to);
					else if (v is Array arr && typeof(Object).IsAssignableFrom(arr.GetType().GetElementType()))
					{
						Array copy = (Array)arr.Clone();
						bool changed = false;
						for (int i = 0; i < copy.Length; i++)
							if (copy.GetValue(i) is Object e && map.TryGetValue(e, out Object te)) { copy.SetValue(te, i); changed = true; }
						if (changed) f.SetValue(c, copy);
					}
				}
		}

		public static GameObject Find(string path)
		{
			bool rooted = path.StartsWith("/");
			string[] parts = path.Trim('/').Split('/');
			foreach (GameObject g in objects)
			{
				if (g.destroyed || !g.activeInHierarchy || g.name != parts[parts.Length - 1]) continue;
				Transform t = g.transform;
				bool ok = true;
				for (int i = parts.Length - 2; i >= 0 && ok; i--)
				{
					t = t.parent;
					ok = t != null && t.name == parts[i];
				}
				if (ok && rooted && t.parent != null) ok = false;
				if (ok) return g;
			}
			return null;
		}

		static Dictionary<string, Type> typeCache = new Dictionary<string, Type>();
		public static Type FindType(string name)
		{
			if (typeCache.TryGetValue(name, out Type t)) return t;
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
			{
				try { t = a.GetTypes().FirstOrDefault(x => x.Name == name && typeof(Component).IsAssignableFrom(x)); }
				catch (ReflectionTypeLoadException) { }
				if (t != null) break;
			}
			return typeCache[name] = t;
		}

		static Dictionary<(Type, string), MethodInfo> methodCache = new Dictionary<(Type, string), MethodInfo>();
		internal static MethodInfo Method(Type type, string name)
		{
			if (methodCache.TryGetValue((type, name), out MethodInfo m)) return m;
			for (Type t = type; t != null && m == null; t = t.BaseType)
				m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
			return methodCache[(type, name)] = m;
		}

		/// <summary>Calls a lifecycle method by name if the behaviour has it; an exception is logged and the frame goes on.</summary>
		public static object Call(Component c, string name, object arg = null)
		{
			MethodInfo m = Method(c.GetType(), name);
			if (m == null) return null;
			return Invoke(c, m, arg);
		}

		static object Invoke(Component c, MethodInfo m, object arg)
		{
			try
			{
				ParameterInfo[] ps = m.GetParameters();
				object[] args = ps.Length == 0 ? null : new[] { Convert(arg, ps[0].ParameterType) };
				object r = m.Invoke(c, args);
				if (r is IEnumerator e && c is MonoBehaviour mb) mb.StartCoroutine(e);
				return r;
			}
			catch (TargetInvocationException ex) { Log(ex.InnerException); }
			catch (Exception ex) when (ex is ArgumentException || ex is InvalidCastException || ex is FormatException) { Log(ex); }
			return null;
		}

		static void Log(Exception ex)
		{
			Debug.LogError(ex.GetType().Name + ": " + ex.Message + "\n" + ex.StackTrace?.Split('\n').FirstOrDefault()?.Trim());
		}

		static object Convert(object arg, Type to)
		{
			if (arg == null) return to.IsValueType ? Activator.CreateInstance(to) : null;
			if (to.IsInstanceOfType(arg)) return arg;
			if (to.IsPrimitive || to == typeof(string) || to == typeof(decimal)) return System.Convert.ChangeType(arg, to, System.Globalization.CultureInfo.InvariantCulture);
			return arg;
		}

		internal static bool Send(GameObject g, string method, object value)
		{
			bool got = false;
			foreach (Component c in g.components.ToList())
			{
				if (c.destroyed || !(c is MonoBehaviour)) continue;
				MethodInfo m = Method(c.GetType(), method);
				if (m == null) continue;
				got = true;
				Invoke(c, m, value);
			}
			return got;
		}

		internal static bool Advance(MonoBehaviour b, IEnumerator e)
		{
			try
			{
				if (e.Current is WWW w && !w.isDone) return true;
				if (e.Current is IEnumerator inner && Advance(b, inner)) return true;
				return e.MoveNext();
			}
			catch (Exception ex) { Log(ex); return false; }
		}

		public static void LoadLevel(string name) { pendingScene = name; }

		static List<Action> later = new List<Action>();
		/// <summary>The behaviours with invokes pending, in the order they first asked.</summary>
		internal static List<MonoBehaviour> invoking = new List<MonoBehaviour>();
		/// <summary>Runs the action at the start of the next frame, as plug-ins answer their calls.</summary>
		public static void Later(Action a) { later.Add(a); }

		static IEnumerable<Behaviour> Live()
		{
			foreach (GameObject g in objects.ToList())
			{
				if (g.destroyed || !g.activeInHierarchy) continue;
				foreach (Component c in g.components.ToList())
					if (c is Behaviour b && b.enabled_ && b.awake && !c.destroyed && g.activeInHierarchy) yield return b;
			}
		}

		static void Each(string method)
		{
			foreach (Behaviour b in Live()) if (b.started) Call(b, method);
		}

		/// <summary>One frame of 1/60 s: Start, FixedUpdate and physics, Update, invokes and coroutines,
		/// LateUpdate, visibility, OnGUI, then the frame's Destroy calls and a pending scene load.</summary>
		public static void Step()
		{
			// Each frame advances game time by exactly 1/60 s, so runs repeat frame for frame; in
			// Unity, deltaTime is the measured length of the last frame.
			Time.Advance(FrameTime);
			List<Action> now = later;
			later = new List<Action>();
			foreach (Action a in now) try { a(); } catch (Exception ex) { Log(ex); }
			// as in Unity, what a Start instantiates starts (and updates) in the same frame
			for (bool any = true; any;)
			{
				any = false;
				foreach (Behaviour b in Live()) if (!b.started) { b.started = any = true; Call(b, "Start"); }
			}
			fixedAccumulator += Time.deltaTime;
			while (fixedAccumulator >= FixedTime * Time.timeScale && Time.timeScale > 0)
			{
				fixedAccumulator -= FixedTime * Time.timeScale;
				Time.inFixed = true;
				Each("FixedUpdate");
				Physics.Step();
				Time.inFixed = false;
			}
			Each("Update");
			// invokes run whether or not their object is active, as in Unity; coroutines only while it is
			foreach (MonoBehaviour m in invoking.ToList())
			{
				if (m.destroyed || m.invokes.Count == 0) { invoking.Remove(m); m.invoking = false; continue; }
				foreach (MonoBehaviour.Invocation i in m.invokes.ToList())
				{
					if (i.due > Time.time || !m.invokes.Contains(i)) continue;
					if (i.rate < 0) m.invokes.Remove(i); else i.due += Mathf.Max(i.rate, 0.0001f);
					Call(m, i.method);
				}
			}
			foreach (Behaviour b in Live())
				if (b is MonoBehaviour m)
					foreach (IEnumerator e in m.coroutines.ToList())
						if (m.coroutines.Contains(e) && !Advance(m, e)) m.coroutines.Remove(e);
			Each("LateUpdate");
			Physics.Visibility();
			GUI.BeginFrame();
			// OnGUI runs once a frame here. Unity calls it at least twice a frame, for the Layout
			// and Repaint events, and again for each input event.
			Each("OnGUI");
			GUI.EndFrame();
			FlushDestroyed();
			Input.Clear();
			if (pendingScene != null) LoadPending();
		}

		/// <summary>Destroys what was queued during the frame: components, or objects with all under them.</summary>
		public static void FlushDestroyed()
		{
			while (destroyQueue.Count > 0)
			{
				List<Object> list = destroyQueue.ToList();
				destroyQueue.Clear();
				foreach (Object o in list) DestroyNow(o);
			}
		}

		static void DestroyNow(Object o)
		{
			if (o.destroyed) return;
			if (o is GameObject g)
			{
				foreach (GameObject d in g.transform.Descendants().ToList().AsEnumerable().Reverse())
				{
					bool active = d.activeInHierarchy;
					foreach (Component c in d.components.ToList())
					{
						if (c is Behaviour b && b.awake)
						{
							if (active && b.enabled_) Call(b, "OnDisable");
							Call(b, "OnDestroy");
						}
						c.destroyed = true;
					}
					d.destroyed = true;
					objects.Remove(d);
				}
				if (g.transform.parent != null) g.transform.parent.children.Remove(g.transform);
			}
			else if (o is Component c)
			{
				// A behaviour destroyed on its own gets only OnDisable here; Unity also calls
				// OnDestroy on it.
				if (c is Behaviour b && b.awake && b.enabled_ && c.gameObject.activeInHierarchy) Call(b, "OnDisable");
				c.destroyed = true;
				c.gameObject.components.Remove(c);
			}
		}

		static void LoadPending()
		{
			string name = pendingScene;
			pendingScene = null;
			foreach (GameObject g in objects.ToList())
				if (g.transform.parent == null && !g.dontDestroy) DestroyNow(g);
			Time.levelLoadTime = Time.time;
			if (!scenes.TryGetValue(name, out Action build)) { Debug.LogError("Level '" + name + "' is not in the build."); return; }
			BeginScene();
			try { build(); } finally { EndScene(); }
			if (pendingOperation != null) { pendingOperation.isDone = true; pendingOperation.progress = 1; }
			// No OnLevelWasLoaded message follows the load here, while Unity sends it to the
			// active behaviours after a level load.
			Debug.Log("Loaded level " + name);
		}

		/// <summary>Sends OnApplicationPause or OnApplicationQuit to every live behaviour; at quit PlayerPrefs are written, as Unity does.</summary>
		public static void Broadcast(string method, object arg = null)
		{
			foreach (Behaviour b in Live().ToList()) Call(b, method, arg);
			if (method == "OnApplicationQuit") PlayerPrefs.Save();
		}
	}
}
