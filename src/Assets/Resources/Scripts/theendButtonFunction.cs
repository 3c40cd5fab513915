/*
 * Sends a scene fade to this button's target on click and hides the parent object after one
 * second.
 */
using UnityEngine;

public class theendButtonFunction : MonoBehaviour {

	public string target;
	public GameObject parent;
	
	public fadeFunction cameraFade;
	
	public virtual void OnMouseUpAsButton () 
	{
		cameraFade.fadingTarget = target;
		cameraFade.fadingStart = true;
		Invoke ("HideThis",1);
	}
	public virtual void HideThis() {
		parent.SetActiveRecursively(false);
	}
	
	
}
