/*
 * Ties the particle emitter to this object's lifetime: enabling activates the emitter's object and
 * starts emission, and disabling stops emission.
 */
using UnityEngine;

public class particleHelper : MonoBehaviour {
	public ParticleEmitter myEmitter;
	public virtual void OnEnable (){
		myEmitter.gameObject.active = true;
		myEmitter.emit = true;
	}
	public virtual void OnDisable (){
		myEmitter.emit = false;
	}
}
