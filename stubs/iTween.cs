// Stand-in for the iTween animation plug-in: MoveTo/ScaleTo/RotateTo/ValueTo run as a component on the target on
// the game clock (delay, time or speed, easing), send onupdate/oncomplete messages; Stop/StopByName/Pause/Resume.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	/// <summary>
	/// Only four ease curves exist here, far fewer than the real iTween offers.
	/// </summary>
	public enum EaseType { linear, easeOutQuad, easeInOutQuad, easeInQuad }

	enum Kind { Move, Scale, Rotate, Value }
	Kind kind;
	Hashtable args;
	object from, to;
	float delay, duration, elapsed;
	bool running, paused, local;
	EaseType ease;
	string tweenName;

	public static Hashtable Hash(params object[] list)
	{
		Hashtable h = new Hashtable();
		for (int i = 0; i + 1 < list.Length; i += 2) h[((string)list[i]).ToLowerInvariant()] = list[i + 1];
		return h;
	}

	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Move); }
	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Scale); }
	public static void RotateTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Rotate); }
	public static void ValueTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Value); }

	public static void Stop(GameObject target) { foreach (Component c in target.GetComponents(typeof(iTween))) Destroy(c); }
	public static void StopByName(string name)
	{
		foreach (iTween t in Resources.FindObjectsOfTypeAll(typeof(iTween))) if (t.tweenName == name) Destroy(t);
	}
	public static void Pause(GameObject target) { foreach (iTween t in target.GetComponents(typeof(iTween))) t.paused = true; }
	public static void Resume(GameObject target) { foreach (iTween t in target.GetComponents(typeof(iTween))) t.paused = false; }

	static float F(object o) { return Convert.ToSingle(o, System.Globalization.CultureInfo.InvariantCulture); }

	/// <summary>
	/// Reads no looptype, onstart or path keys, so every tween here runs once, unlike iTween, which
	/// supports looping and start callbacks.
	/// </summary>
	static void Launch(GameObject target, Hashtable args, Kind kind)
	{
		iTween t = target.AddComponent<iTween>();
		t.kind = kind;
		t.args = args;
		t.delay = args.ContainsKey("delay") ? F(args["delay"]) : 0;
		// Takes only an EaseType value and falls back to easeOutQuad; the real iTween also accepts
		// an ease name as a string and defaults to easeOutExpo.
		t.ease = args.ContainsKey("easetype") ? (EaseType)args["easetype"] : EaseType.easeOutQuad;
		t.local = args.ContainsKey("islocal") && (bool)args["islocal"];
		t.tweenName = args["name"] as string;
	}

	Vector3 Current()
	{
		switch (kind)
		{
			case Kind.Move: return local ? transform.localPosition : transform.position;
			case Kind.Scale: return transform.localScale;
			default: return local ? transform.localEulerAngles : transform.eulerAngles;
		}
	}

	void Begin()
	{
		running = true;
		if (kind == Kind.Value)
		{
			from = args["from"]; to = args["to"];
		}
		else
		{
			Vector3 a = Current(), b = a;
			string key = kind == Kind.Move ? "position" : kind == Kind.Scale ? "scale" : "rotation";
			if (args[key] is Vector3 v) b = v;
			else if (args[key] is Transform tr) b = kind == Kind.Move ? tr.position : kind == Kind.Scale ? tr.localScale : tr.eulerAngles;
			if (args.ContainsKey("x")) b.x = F(args["x"]);
			if (args.ContainsKey("y")) b.y = F(args["y"]);
			if (args.ContainsKey("z")) b.z = F(args["z"]);
			if (kind == Kind.Rotate) b = new Vector3(a.x + Mathf.DeltaAngle(a.x, b.x), a.y + Mathf.DeltaAngle(a.y, b.y), a.z + Mathf.DeltaAngle(a.z, b.z));
			from = a; to = b;
		}
		if (args.ContainsKey("speed"))
		{
			float dist = to is Vector3 tv ? (tv - (Vector3)from).magnitude : Math.Abs(F(to) - F(from));
			float speed = F(args["speed"]);
			duration = speed > 0 ? dist / speed : 0;
		}
		else duration = args.ContainsKey("time") ? F(args["time"]) : 1;
	}

	float Ease(float k)
	{
		switch (ease)
		{
			case EaseType.linear: return k;
			case EaseType.easeInQuad: return k * k;
			case EaseType.easeInOutQuad: return k < 0.5f ? 2 * k * k : 1 - 2 * (1 - k) * (1 - k);
			default: return 1 - (1 - k) * (1 - k);
		}
	}

	void Update()
	{
		if (paused) return;
		if (delay > 0) { delay -= Time.deltaTime; if (delay > 0) return; }
		if (!running) Begin();
		elapsed += Time.deltaTime;
		float k = duration <= 0 ? 1 : Mathf.Clamp01(elapsed / duration);
		object v = kind == Kind.Value && !(to is Vector3) ? (object)(F(from) + (F(to) - F(from)) * Ease(k)) : Tweening.Lerp(from, to, Ease(k));
		switch (kind)
		{
			case Kind.Move: if (local) transform.localPosition = (Vector3)v; else transform.position = (Vector3)v; break;
			case Kind.Scale: transform.localScale = (Vector3)v; break;
			case Kind.Rotate: if (local) transform.localEulerAngles = (Vector3)v; else transform.eulerAngles = (Vector3)v; break;
			default: Message("onupdate", v); break;
		}
		if (k >= 1)
		{
			Destroy(this);
			Message("oncomplete", args["oncompleteparams"]);
		}
	}

	void Message(string key, object value)
	{
		if (!(args[key] is string method)) return;
		GameObject target = args[key + "target"] as GameObject ?? gameObject;
		target.SendMessage(method, value, SendMessageOptions.DontRequireReceiver);
	}
}
