// Stand-in for Unity's object model (UnityEngine.Object, GameObject, Component, Behaviour, MonoBehaviour):
// not the engine, only what the game's scripts call, run by Engine.cs on the host's frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string objName;
		internal bool destroyed;

		public virtual string name { get { return objName; } set { objName = value; } }

		public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
		public static bool operator ==(Object a, Object b)
		{
			bool an = ReferenceEquals(a, null) || a.destroyed, bn = ReferenceEquals(b, null) || b.destroyed;
			if (an || bn) return an && bn;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return o is Object other ? this == other : (o == null && destroyed); }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name + " (" + GetType().Name + ")"; }

		internal Object ShallowCopy() { return (Object)MemberwiseClone(); }

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = original is Component c ? c.gameObject : (GameObject)original;
			GameObject clone = Engine.Clone(source, position);
			if (original is Component oc)
				return clone.components[source.components.IndexOf(oc)];
			return clone;
		}

		/// <summary>
		/// The clone always gets Quaternion.identity here, while Unity's one-argument Instantiate
		/// keeps the original's rotation as well as its position.
		/// </summary>
		public static Object Instantiate(Object original) { return Instantiate(original, original is Component c ? c.transform.position : ((GameObject)original).transform.position, Quaternion.identity); }

		public static void Destroy(Object obj) { if (obj) Engine.destroyQueue.Add(obj); }
		/// <summary>
		/// The delay t is ignored, so the object is queued for destruction at once, while Unity
		/// waits t seconds first.
		/// </summary>
		public static void Destroy(Object obj, float t) { Destroy(obj); }
		public static void DontDestroyOnLoad(Object obj)
		{
			GameObject go = obj is Component c ? c.gameObject : obj as GameObject;
			if (go != null) go.transform.root.gameObject.dontDestroy = true;
		}
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool activeSelf_ = true;
		internal bool dontDestroy;
		internal bool isPrefab;
		internal bool awake;
		public string tag = "Untagged";
		public int layer;
		public Transform transform { get; private set; }

		public GameObject() : this("New Game Object") { }
		public GameObject(string name) : this(name, false) { }
		internal GameObject(string name, bool prefab)
		{
			this.name = name;
			isPrefab = prefab || Engine.buildingPrefab;
			transform = new Transform();
			transform.gameObject = this;
			components.Add(transform);
			if (!isPrefab) Engine.objects.Add(this);
		}

		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return activeSelf_; } }
		public bool activeInHierarchy { get { return !isPrefab && activeSelf_ && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public bool active { get { return activeInHierarchy; } set { SetActive(value); } }

		public void SetActive(bool value)
		{
			if (activeSelf_ == value) return;
			bool was = activeInHierarchy;
			activeSelf_ = value;
			Engine.ActivationChanged(this, was);
		}

		public void SetActiveRecursively(bool value)
		{
			var before = new List<(GameObject, bool)>();
			foreach (GameObject g in transform.Descendants()) before.Add((g, g.activeInHierarchy));
			foreach (var (g, w) in before) g.activeSelf_ = value;
			foreach (var (g, w) in before) Engine.ActivationChanged(g, w, false);
		}

		public bool CompareTag(string t) { return tag == t; }

		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			c.OnAdded();
			Engine.ComponentAdded(c);
			return c;
		}
		public Component AddComponent(string className) { return AddComponent(Engine.FindType(className)); }
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component GetComponent(Type type) { foreach (Component c in components) if (type.IsInstanceOfType(c) && !c.destroyed) return c; return null; }
		public Component GetComponent(string type) { foreach (Component c in components) if (c.GetType().Name == type && !c.destroyed) return c; return null; }
		public T GetComponent<T>() where T : class { foreach (Component c in components) if (c is T t && !c.destroyed) return t; return null; }
		public Component[] GetComponents(Type type) { return components.Where(c => type.IsInstanceOfType(c)).ToArray(); }

		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public GUIText guiText { get { return GetComponent<GUIText>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Light light { get { return GetComponent<Light>(); } }

		public void SendMessage(string method) { SendMessage(method, null, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string method, object value) { SendMessage(method, value, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string method, object value, SendMessageOptions options)
		{
			if (!Engine.Send(this, method, value) && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + method + " has no receiver! (" + name + ")");
		}
		public void SendMessageUpwards(string method) { SendMessageUpwards(method, null, SendMessageOptions.RequireReceiver); }
		public void SendMessageUpwards(string method, object value) { SendMessageUpwards(method, value, SendMessageOptions.RequireReceiver); }
		public void SendMessageUpwards(string method, object value, SendMessageOptions options)
		{
			bool got = false;
			for (Transform t = transform; t != null; t = t.parent) got |= Engine.Send(t.gameObject, method, value);
			if (!got && options == SendMessageOptions.RequireReceiver) Debug.LogError("SendMessage " + method + " has no receiver! (" + name + ")");
		}
		public void BroadcastMessage(string method) { BroadcastMessage(method, null, SendMessageOptions.RequireReceiver); }
		public void BroadcastMessage(string method, object value) { BroadcastMessage(method, value, SendMessageOptions.RequireReceiver); }
		public void BroadcastMessage(string method, object value, SendMessageOptions options)
		{
			bool got = false;
			foreach (GameObject g in transform.Descendants().ToList())
				if (g.activeInHierarchy || g == this) got |= Engine.Send(g, method, value);
			if (!got && options == SendMessageOptions.RequireReceiver) Debug.LogError("BroadcastMessage " + method + " has no receiver! (" + name + ")");
		}

		public static GameObject Find(string path) { return Engine.Find(path); }
		/// <summary>
		/// A tag that no object carries gives an empty array here, while Unity throws when the tag
		/// is not defined in the project.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag) { return Engine.objects.Where(g => g.tag == tag && g.activeInHierarchy && !g.destroyed).ToArray(); }
		public static GameObject FindWithTag(string tag) { return FindGameObjectsWithTag(tag).FirstOrDefault(); }

		/// <summary>Host helper: the object's path from its root, "A/B/C".</summary>
		public string path { get { return transform.parent == null ? name : transform.parent.gameObject.path + "/" + name; } }
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

		public AudioSource audio { get { return gameObject.audio; } }
		public Camera camera { get { return gameObject.camera; } }
		public Collider collider { get { return gameObject.collider; } }
		public GUIText guiText { get { return gameObject.guiText; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public Light light { get { return gameObject.light; } }
		public Animation animation { get { return gameObject.GetComponent<Animation>(); } }

		public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
		public Component GetComponent(string type) { return gameObject.GetComponent(type); }
		public T GetComponent<T>() where T : class { return gameObject.GetComponent<T>(); }
		public bool CompareTag(string t) { return gameObject.CompareTag(t); }
		public void SendMessage(string method) { gameObject.SendMessage(method); }
		public void SendMessage(string method, object value) { gameObject.SendMessage(method, value); }
		public void SendMessage(string method, object value, SendMessageOptions o) { gameObject.SendMessage(method, value, o); }
		public void SendMessageUpwards(string method, object value = null, SendMessageOptions o = SendMessageOptions.RequireReceiver) { gameObject.SendMessageUpwards(method, value, o); }
		public void BroadcastMessage(string method) { gameObject.BroadcastMessage(method); }
		public void BroadcastMessage(string method, object value) { gameObject.BroadcastMessage(method, value); }
		public void BroadcastMessage(string method, object value, SendMessageOptions o) { gameObject.BroadcastMessage(method, value, o); }

		/// <summary>Called when AddComponent puts this on its object, so a stand-in can add what it brings along.</summary>
		internal protected virtual void OnAdded() { }

		/// <summary>Called on a fresh clone made by Instantiate, so a stand-in can copy state it must not share.</summary>
		internal protected virtual void OnCloned() { }
	}

	public class Behaviour : Component
	{
		internal bool enabled_ = true;
		internal bool awake, started;
		public bool enabled
		{
			get { return enabled_; }
			set
			{
				if (enabled_ == value) return;
				enabled_ = value;
				if (gameObject != null && gameObject.activeInHierarchy && awake)
					Engine.Call(this, value ? "OnEnable" : "OnDisable");
			}
		}
		public bool isActiveAndEnabled { get { return enabled_ && gameObject.activeInHierarchy; } }
	}

	public class MonoBehaviour : Behaviour
	{
		internal class Invocation { public string method; public float due, rate; }
		internal List<Invocation> invokes = new List<Invocation>();
		internal List<IEnumerator> coroutines = new List<IEnumerator>();
		internal bool invoking;

		void Add(Invocation i)
		{
			invokes.Add(i);
			if (!invoking) { invoking = true; Engine.invoking.Add(this); }
		}
		public void Invoke(string method, float time) { Add(new Invocation { method = method, due = Time.time + time, rate = -1 }); }
		public void InvokeRepeating(string method, float time, float rate) { Add(new Invocation { method = method, due = Time.time + time, rate = rate }); }
		public void CancelInvoke() { invokes.Clear(); }
		public void CancelInvoke(string method) { invokes.RemoveAll(i => i.method == method); }
		public bool IsInvoking(string method) { return invokes.Any(i => i.method == method); }
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			if (Engine.Advance(this, routine)) coroutines.Add(routine);
			return new Coroutine();
		}
		public void StopAllCoroutines() { coroutines.Clear(); }
		public static void print(object message) { Debug.Log(message); }

		internal protected override void OnCloned()
		{
			invokes = new List<Invocation>();
			coroutines = new List<IEnumerator>();
			invoking = false;
		}
	}

	public class Coroutine { }

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute { public RequireComponent(Type type) { } }
}
