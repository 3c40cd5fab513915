/*
 * When the player enters the trigger in play mode 1 or 2, this hides the drone's renderer and
 * shows plaffSprite, plays it once, and emits particles if an emitter is assigned. droneFunctions
 * then deletes the drone after that animation ends.
 */
using UnityEngine;

[System.Serializable]
public class droneHitFunctions : MonoBehaviour {

	public Transform myTransform;
	public OTAnimatingSprite plaffSprite;
	public ParticleEmitter myEmitter;
	
	public virtual void OnTriggerEnter(Collider collision)
	{
		if(collision.gameObject.tag == "Player")
			if(playerControl.playMode == 1 || playerControl.playMode == 2)
		{
			myTransform.renderer.enabled = false;
			plaffSprite.gameObject.active = true;
			
			plaffSprite.PlayOnce("Anim");
			if(myEmitter)
				myEmitter.Emit();
		}
	}
}
