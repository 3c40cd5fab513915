// Stand-in for the Orthello 2D framework (OT, OTObject, OTSprite, OTAnimatingSprite, OTFilledSprite, OTAnimation,
// OTTween, OTEasing): sprites are components tied to their Transform, animations run on the game clock, nothing is drawn.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Clones are pooled by prototype name. CreateObject first reuses a still-living inactive clone
/// from that name's stack; otherwise it instantiates the prototype at the prototype's position and
/// records the clone's name. DestroyObject deactivates a recorded clone and pushes it onto its
/// stack at most once, while anything it did not make is destroyed outright. PreFabricate fills a
/// pool by creating count clones and then releasing them all. Sprite position, size, rotation and
/// depth read and write the Transform's local values, with depth held in local z. Frames advance on
/// the game clock and report through the callback target's named methods, and each tween adds a
/// runner that sets its member by reflection every frame.
/// </summary>
public class OT : MonoBehaviour
{
	public class Sound { public float volume = 1; }
	public static Sound sound = new Sound();
	/// <summary>The prototypes OT.CreateObject clones, by name (the host registers them as the scene's OT object would).</summary>
	public static Dictionary<string, GameObject> prototypes = new Dictionary<string, GameObject>();
	static Dictionary<string, Stack<GameObject>> pools = new Dictionary<string, Stack<GameObject>>();
	static Dictionary<GameObject, string> made = new Dictionary<GameObject, string>();

	static OT() { Engine.ResetStatics += () => { prototypes.Clear(); pools.Clear(); made.Clear(); sound = new Sound(); }; }

	public static void PreFabricate(string name, int count)
	{
		List<GameObject> list = new List<GameObject>();
		for (int i = 0; i < count; i++) list.Add(CreateObject(name));
		foreach (GameObject g in list) if (g != null) DestroyObject(g);
	}

	public static GameObject CreateObject(string name)
	{
		if (pools.TryGetValue(name, out Stack<GameObject> pool))
			while (pool.Count > 0)
			{
				GameObject g = pool.Pop();
				if (!g) continue;
				g.SetActive(true);
				return g;
			}
		if (!prototypes.TryGetValue(name, out GameObject proto) || proto == null)
		{
			Debug.LogError("OT.CreateObject: no prototype " + name);
			return null;
		}
		GameObject go = (GameObject)Instantiate(proto, proto.transform.position, Quaternion.identity);
		go.name = name;
		made[go] = name;
		return go;
	}

	public static void DestroyObject(GameObject g)
	{
		if (!g) return;
		if (!made.TryGetValue(g, out string name)) { Destroy(g); return; }
		if (!pools.TryGetValue(name, out Stack<GameObject> pool)) pools[name] = pool = new Stack<GameObject>();
		g.SetActive(false);
		if (!pool.Contains(g)) pool.Push(g);
	}
	public static void DestroyObject(Component c) { if (c) DestroyObject(c.gameObject); }
	public static void DestroyObject(OTObject o) { if (o) DestroyObject(o.gameObject); }
}

public class OTObject : MonoBehaviour
{
	internal Component callbackTarget;
	// An Orthello sprite brings its mesh renderer along.
	internal protected override void OnAdded() { if (GetComponent<Renderer>() == null) gameObject.AddComponent<MeshRenderer>(); }
	/// <summary>The position within the parent (the world position when there is none).</summary>
	public Vector2 position
	{
		get { return transform.localPosition; }
		set { transform.localPosition = new Vector3(value.x, value.y, transform.localPosition.z); }
	}
	public Vector2 size
	{
		get { return transform.localScale; }
		set { transform.localScale = new Vector3(value.x, value.y, transform.localScale.z); }
	}
	public float rotation
	{
		get { return transform.localEulerAngles.z; }
		set { Vector3 e = transform.localEulerAngles; e.z = value; transform.localEulerAngles = e; }
	}
	public int depth
	{
		get { return (int)transform.localPosition.z; }
		set { Vector3 p = transform.localPosition; p.z = value; transform.localPosition = p; }
	}
	public void InitCallBacks(Component target) { callbackTarget = target; }

	/// <summary>Calls the callback target's method, named with either case of its first letter.</summary>
	internal void Callback(string name)
	{
		if (!callbackTarget) return;
		string lower = char.ToLower(name[0]) + name.Substring(1), upper = char.ToUpper(name[0]) + name.Substring(1);
		Engine.Call(callbackTarget, Engine.Method(callbackTarget.GetType(), lower) != null ? lower : upper, this);
	}
}

public class OTSprite : OTObject
{
	public float alpha = 1;
	public Color tintColor = Color.white;
	public int frameIndex;
	public string frameName = "";
}

public class OTFilledSprite : OTSprite { }

[Serializable]
public class OTAnimationFrameset
{
	public string name;
	public int frameCount = 10;
	public OTAnimationFrameset() { }
	public OTAnimationFrameset(string name, int frameCount) { this.name = name; this.frameCount = frameCount; }
}

public class OTAnimation : MonoBehaviour
{
	public float fps = 30;
	public OTAnimationFrameset[] framesets = new OTAnimationFrameset[0];
	public OTAnimationFrameset Get(string name)
	{
		foreach (OTAnimationFrameset f in framesets) if (f.name == name) return f;
		return new OTAnimationFrameset(name, 10);
	}
}

public class OTAnimatingSprite : OTSprite
{
	public new OTAnimation animation;
	public string animationFrameset = "";
	public float speed = 1;
	public bool looping = true;
	public bool playOnStart;
	public bool isPlaying;
	bool backward;
	float frameTime;

	void Play(string frameset, bool loop, bool back)
	{
		animationFrameset = frameset ?? animationFrameset;
		looping = loop;
		backward = back;
		isPlaying = true;
		frameTime = 0;
		frameIndex = back ? Frames() - 1 : 0;
	}
	public void Play() { Play(animationFrameset, looping, false); }
	public void Play(string frameset) { Play(frameset, looping, false); }
	public void PlayLoop(string frameset) { Play(frameset, true, false); }
	public void PlayOnce(string frameset) { Play(frameset, false, false); }
	public void PlayOnceBackward(string frameset) { Play(frameset, false, true); }
	public void Stop() { isPlaying = false; }

	int Frames() { return animation != null ? Math.Max(1, animation.Get(animationFrameset).frameCount) : 10; }

	void Update()
	{
		if (!isPlaying) return;
		float fps = (animation != null ? animation.fps : 30) * speed;
		frameTime += Time.deltaTime * fps;
		while (frameTime >= 1 && isPlaying)
		{
			frameTime -= 1;
			int count = Frames();
			int next = frameIndex + (backward ? -1 : 1);
			if (next >= count || next < 0)
			{
				if (looping) next = backward ? count - 1 : 0;
				else { isPlaying = false; Callback("OnAnimationFinish"); return; }
			}
			frameIndex = next;
			Callback("onAnimationFrame");
		}
	}
}

public class OTEasing
{
	public static OTEasing Linear = new OTEasing();
	public virtual float Ease(float t) { return t; }
}

/// <summary>Moves a member of a component (a float, Vector2/3 or Color) to a value over time.</summary>
public class OTTween
{
	Component owner;
	float duration;
	OTEasing easing;
	public OTTween(Component owner, float duration, OTEasing easing) { this.owner = owner; this.duration = duration; this.easing = easing; }
	public OTTween(Component owner, float duration) : this(owner, duration, OTEasing.Linear) { }

	public OTTween Tween(string member, object to, OTEasing easing)
	{
		OTTweenRunner r = owner.gameObject.AddComponent<OTTweenRunner>();
		r.Set(owner, member, to, duration, easing ?? this.easing);
		return this;
	}
	public OTTween Tween(string member, object to) { return Tween(member, to, easing); }
}

public class OTTweenRunner : MonoBehaviour
{
	Component owner;
	MemberInfo member;
	object from, to;
	float duration, t;
	OTEasing easing;

	internal void Set(Component owner, string name, object to, float duration, OTEasing easing)
	{
		this.owner = owner; this.to = to; this.duration = duration; this.easing = easing;
		Type type = owner.GetType();
		member = (MemberInfo)type.GetProperty(name) ?? type.GetField(name);
		from = member is PropertyInfo p ? p.GetValue(owner) : ((FieldInfo)member).GetValue(owner);
	}

	void Update()
	{
		t += Time.deltaTime;
		float k = easing.Ease(duration <= 0 ? 1 : Mathf.Clamp01(t / duration));
		object v = Tweening.Lerp(from, to, k);
		if (member is PropertyInfo p) p.SetValue(owner, v); else ((FieldInfo)member).SetValue(owner, v);
		if (t >= duration) Destroy(this);
	}
}

/// <summary>Interpolation shared by the tween stand-ins.</summary>
public static class Tweening
{
	public static object Lerp(object from, object to, float k)
	{
		switch (to)
		{
			case Color c: { Color a = (Color)from; return new Color(a.r + (c.r - a.r) * k, a.g + (c.g - a.g) * k, a.b + (c.b - a.b) * k, a.a + (c.a - a.a) * k); }
			case Vector3 v: { Vector3 a = from is Vector2 f2 ? (Vector3)f2 : (Vector3)from; return a + (v - a) * k; }
			case Vector2 v2: { Vector2 a = (Vector2)from; return a + (v2 - a) * k; }
			default: { float a = System.Convert.ToSingle(from), b = System.Convert.ToSingle(to); return a + (b - a) * k; }
		}
	}
}
