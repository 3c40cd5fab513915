// Stand-in for the NGUI user-interface plug-in (widgets, labels, sprites, slider, grid, camera, NGUITools and the
// TweenColor/Position/Scale/Volume tweens): widgets keep what is set, tweens move values on the frame clock.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public Color color = Color.white;
	public int depth;
	/// <summary>
	/// An empty body in this stub, whereas NGUI resizes the widget to the pixel size of its sprite
	/// or text.
	/// </summary>
	public void MakePixelPerfect() { }
}

public class UILabel : UIWidget
{
	public string text = "";
}

public class UISprite : UIWidget
{
	public string spriteName = "";
}

public class UITexture : UIWidget
{
	public Texture mainTexture;
}

public class UISlider : MonoBehaviour
{
	public float sliderValue = 1;
}

public class UISpriteAnimation : MonoBehaviour
{
	public string namePrefix = "";
}

/// <summary>
/// The stub has no body, so enabling or disabling it changes nothing about input, unlike NGUI,
/// whose UICamera sends touch and click events to widgets.
/// </summary>
public class UICamera : MonoBehaviour { } // scripts switch it with (GetComponent("UICamera") as MonoBehaviour).enabled

public class UIGrid : MonoBehaviour
{
	public float cellWidth = 200, cellHeight = 200;
	public bool vertical = true;
	/// <summary>Lays the active children out in one column (or row), in order of their names.</summary>
	public void Reposition()
	{
		var list = new System.Collections.Generic.List<Transform>();
		foreach (Transform t in transform) if (t.gameObject.activeSelf) list.Add(t);
		list.Sort((a, b) => string.CompareOrdinal(a.name, b.name));
		for (int i = 0; i < list.Count; i++)
			list[i].localPosition = vertical ? new Vector3(0, -i * cellHeight, list[i].localPosition.z) : new Vector3(i * cellWidth, 0, list[i].localPosition.z);
	}
}

public static class NGUITools
{
	public static GameObject AddChild(GameObject parent, GameObject prefab)
	{
		GameObject go = (GameObject)Object.Instantiate(prefab, Vector3.zero, Quaternion.identity);
		go.name = prefab.name;
		if (parent != null)
		{
			go.transform.parent = parent.transform;
			go.transform.localPosition = Vector3.zero;
			go.transform.localScale = prefab.transform.localScale;
			go.layer = parent.layer;
		}
		return go;
	}
}

/// <summary>NGUI's tween base: moves a value from where it is to the target over the duration (frame time).</summary>
public abstract class UITweener : MonoBehaviour
{
	public float duration;
	protected float elapsed;
	protected object from, to;
	protected abstract object Value { get; set; }

	protected static T Begin<T>(GameObject go, float duration, object to) where T : UITweener
	{
		T tw = go.GetComponent<T>() ?? go.AddComponent<T>();
		tw.duration = duration;
		tw.elapsed = 0;
		tw.from = tw.Value;
		tw.to = to;
		tw.enabled = true;
		if (duration <= 0) { tw.Value = to; tw.enabled = false; }
		return tw;
	}

	void Update()
	{
		elapsed += Time.unscaledDeltaTime;
		float k = duration <= 0 ? 1 : Mathf.Clamp01(elapsed / duration);
		Value = Tweening.Lerp(from, to, k);
		if (k >= 1) enabled = false;
	}
}

public class TweenColor : UITweener
{
	protected override object Value
	{
		get
		{
			UIWidget w = GetComponent<UIWidget>();
			if (w != null) return w.color;
			return renderer != null ? renderer.material.color : light != null ? light.color : Color.white;
		}
		set
		{
			UIWidget w = GetComponent<UIWidget>();
			if (w != null) w.color = (Color)value;
			else if (renderer != null) renderer.material.color = (Color)value;
			else if (light != null) light.color = (Color)value;
		}
	}
	public static TweenColor Begin(GameObject go, float duration, Color color) { return Begin<TweenColor>(go, duration, color); }
}

public class TweenPosition : UITweener
{
	protected override object Value { get { return transform.localPosition; } set { transform.localPosition = (Vector3)value; } }
	public static TweenPosition Begin(GameObject go, float duration, Vector3 pos) { return Begin<TweenPosition>(go, duration, pos); }
}

public class TweenScale : UITweener
{
	protected override object Value { get { return transform.localScale; } set { transform.localScale = (Vector3)value; } }
	public static TweenScale Begin(GameObject go, float duration, Vector3 scale) { return Begin<TweenScale>(go, duration, scale); }
}

public class TweenVolume : UITweener
{
	protected override object Value
	{
		get { return audio != null ? audio.volume : 0f; }
		set { if (audio != null) audio.volume = System.Convert.ToSingle(value); }
	}
	public static TweenVolume Begin(GameObject go, float duration, float volume) { return Begin<TweenVolume>(go, duration, volume); }
}
