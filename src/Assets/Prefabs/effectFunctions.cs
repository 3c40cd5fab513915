/*
 * Plays a one-shot effect. Initialize activates it, parents it under layer at pos, emits particles
 * and plays an optional sound. 2.5 seconds later it passes itself and its type to
 * hitControl.DeleteObject.
 */
using UnityEngine;

[System.Serializable]
public class effectFunctions : MonoBehaviour {
	
	public int type;
	public ParticleEmitter myEmitter;
	public Transform myTransform;
	
	public virtual void Initialize(Vector3 pos, Transform layer, AudioClip sound)
	{
		gameObject.active = true;
		myTransform.parent = layer;
		
		myTransform.position =  pos;
		myEmitter.Emit();
		if(sound)
			audio.PlayOneShot(sound);
		
		Invoke("DeleteObject",2.5f);
	}
	
	public virtual void DeleteObject()
	{
		hitControl.DeleteObject(type, this);
	}
}
