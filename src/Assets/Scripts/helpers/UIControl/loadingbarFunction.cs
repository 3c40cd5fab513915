/*
 * Stretches this object's x scale each frame to six times Settings.loadingProgress, never below
 * 0.01, so a progress of 0.5 gives a scale of 3.
 */
using UnityEngine;

public class loadingbarFunction : MonoBehaviour {
	private Transform myTransform;
	public virtual void Start (){
		myTransform = transform;
	}
	public virtual void Update (){
		Vector3 scale = myTransform.localScale;
		scale.x = Mathf.Max(0.01f, Settings.loadingProgress*6);
		myTransform.localScale = scale;
	}
}
