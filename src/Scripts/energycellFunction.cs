/*
 * Grows an energy cell toward defSize while playerControl.godMode is on, and shrinks it to zero
 * and deactivates it when god mode is off.
 */
using System;
using UnityEngine;

[Serializable]
public class energycellFunction : MonoBehaviour
{
	public Vector3 defSize = default (Vector3);
	public float speed;
	private Transform myTransform;

	public virtual void Start (){
		this.myTransform = this.transform;
	}

	public virtual void Update (){
		if ((playerControl.godMode) && (this.myTransform.localScale != this.defSize)) {
			// MoveTowards caps each frame's change at speed * deltaTime, so the scale never
			// overshoots.
			this.myTransform.localScale = Vector3.MoveTowards (this.myTransform.localScale, this.defSize, this.speed * Time.deltaTime);
		}
		if ((!playerControl.godMode)) {
			if ((this.myTransform.localScale != Vector3.zero)) {
				this.myTransform.localScale = Vector3.MoveTowards (this.myTransform.localScale, Vector3.zero, this.speed * Time.deltaTime);
			}
			else {
				// Deactivation happens only on a frame where the scale is already exactly zero.
				this.gameObject.active = false;
			}
		}
	}
}
