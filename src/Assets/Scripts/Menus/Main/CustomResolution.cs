/*
 * Serializable on/off flag with a width and height kept as text, defaulting to 1136 by 640.
 */
using UnityEngine; 

[System.Serializable]
public class CustomResolution {
	public bool enabled;
	public string width = "1136";
	public string height = "640";

	public CustomResolution (bool e, string w, string h) {
		enabled = e;
		width = w;
		height = h;
	}
}
