/*
 * Drives one piece of a multi-piece loop obstacle. Initialize positions the sprite and, for the
 * first piece only, registers this script for OT sprite callbacks. It then either shows Idle or
 * plays Anim once with the emitter on and starts half-second polling. Polling and animation end do
 * not change the piece directly. They send requestTurnOff or requestStartLoopAnimUp/Down up the
 * hierarchy, while turnOff and StartLoopAnimUp/Down apply the change. A sprite y of 2 separates
 * upper pieces from lower ones.
 */
using UnityEngine;

[System.Serializable]
public class obstacleFunctionsLoop : MonoBehaviour {
	public	Transform	myTransform;
	public	OTAnimatingSprite	sprite;
	public	Collider	myCollider;
	public	ParticleEmitter	myEmitter;
	
	bool	status;
	
	public	int	startFrame;
	
	public	obstacleFunctionsLoop (){
		status = true;
	}
	
	/// <summary>
	/// posX arrives boxed and is unboxed to float, so callers must pass a float value.
	/// </summary>
	public virtual void  Initialize ( object posX , bool first ){
		
		Vector2 spritePos = sprite.position;
		spritePos.x = (float) posX;
		sprite.position = spritePos;
		sprite.depth = -1;
		Vector3 pos = myTransform.position;
		pos.z = -1;
		myTransform.position = pos;
		if (first) sprite.InitCallBacks(this);
		if (myCollider) myCollider.enabled = true;
		if ((!gameControl.obstacleTurnOn) && (status != gameControl.obstacleTurnOn) && (!playerControl.flashMan)){
			if (myCollider) myCollider.enabled = false;
			sprite.PlayOnce("Idle");
			status = gameControl.obstacleTurnOn;
			if (myEmitter) myEmitter.emit = false;
		}else{
			InvokeRepeating("CheckStatus", 0.5f, 0.5f);
			sprite.PlayOnce("Anim");
			if (myEmitter) myEmitter.emit = true;
			
		} 
		
	}
	
	public virtual void  CheckStatus (){
		if ((!gameControl.obstacleTurnOn) && (status != gameControl.obstacleTurnOn) && (!playerControl.flashMan)){
			gameObject.SendMessageUpwards("requestTurnOff");
			CancelInvoke();
			
		}
	}
	
	public virtual void  turnOff (){
		// Acts only while status differs from the current switch, so repeated turn-off requests
		// after the first are ignored.
		if (status != gameControl.obstacleTurnOn){
			CancelInvoke();
			if (myCollider) myCollider.enabled = false;
			sprite.PlayOnce("Idle");
			status = gameControl.obstacleTurnOn;
			if (myEmitter) myEmitter.emit = false;
		}
	}
	
	public virtual void  OnBecameInvisible (){
		CancelInvoke();
		status = true;
		if (myCollider) myCollider.enabled = true;
		sprite.PlayOnce("Idle");
		if (myEmitter) myEmitter.emit = false;
		OT.DestroyObject(sprite);
	}
	
	
	public virtual void  StartLoopAnimDown (){
		// Replays Anim only on pieces below y 2 that are still on, and StartLoopAnimUp does the
		// same for pieces above 2.
		if ((sprite.position.y<2) && (status)) sprite.PlayOnce("Anim");
	}
	
	public virtual void  StartLoopAnimUp (){
		if ((sprite.position.y>2) && (status))sprite.PlayOnce("Anim");
	}
	
	
	
	public	virtual void  OnAnimationFinish (OTObject	owner){
		
		// Only the end of this sprite's Anim frameset sends a request, so an Idle ending does
		// nothing.
		if ((owner == sprite) && (sprite.animationFrameset == "Anim")){
			if (sprite.position.y>2){
				gameObject.SendMessageUpwards("requestStartLoopAnimUp");
			}else{
				gameObject.SendMessageUpwards("requestStartLoopAnimDown");
			}
		}
	}
	
	
}
