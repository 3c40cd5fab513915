/*
 * Places a spawned animated obstacle at a given x, brings it to the front with depth and z of -1,
 * and keeps it active while gameControl.obstacleTurnOn or playerControl.flashMan is true.
 * Initialize either switches it to idle at once or polls CheckStatus every half second until the
 * switch-off condition holds. Leaving the view resets it to the active state and passes the sprite
 * to OT.DestroyObject.
 */
using UnityEngine;

[System.Serializable]
public class obstacleFunctions : MonoBehaviour {
	public	Transform	myTransform;
	public	OTAnimatingSprite	sprite;
	public	Collider	myCollider;
	public	ParticleEmitter	myEmitter;
	
	bool	status;
	
	public	obstacleFunctions (){
		status = true;
	}
	
	public virtual void  Initialize ( object posX  ){
		Vector2 spritePos = sprite.position;
		spritePos.x = (float) posX;
		sprite.position = spritePos;
		sprite.depth = -1;
		Vector3 pos = myTransform.position;
		pos.z = -1;
		myTransform.position = pos;
		if (myCollider) myCollider.enabled = true;
		// Because status starts true, this fires only while obstacles are off and flashMan is
		// false, and setting status to false makes the switch-off run once.
		if ((!gameControl.obstacleTurnOn) && (status != gameControl.obstacleTurnOn) && (!playerControl.flashMan)){
			if (myCollider) myCollider.enabled = false;
			sprite.PlayOnce("Idle");
			status = gameControl.obstacleTurnOn;
			if (myEmitter) myEmitter.emit = false;
		}else{
			InvokeRepeating("CheckStatus", 0.5f, 0.5f);
		}
		
	}
	
	public virtual void  CheckStatus (){
		if ((!gameControl.obstacleTurnOn) && (status != gameControl.obstacleTurnOn) && (!playerControl.flashMan)){
			
			if (myCollider) myCollider.enabled = false;
			sprite.PlayOnce("Idle");
			status = gameControl.obstacleTurnOn;
			if (myEmitter) myEmitter.emit = false;
			CancelInvoke();
		}
	}
	
	public virtual void  OnBecameInvisible (){
		CancelInvoke();
		status = true;
		if (myCollider) myCollider.enabled = true;
		sprite.PlayLoop("Anim");
		if (myEmitter) myEmitter.emit = true;
		myTransform.parent = null;
		OT.DestroyObject(sprite);
	}
	
	
}
