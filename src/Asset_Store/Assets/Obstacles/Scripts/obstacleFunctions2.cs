/*
 * Drives a two-sprite obstacle with a separate animation object. Turning it off sets frames 39 and
 * 41 on the lower and upper sprites, deactivates the animation object and disables the collider,
 * and a reset restores frames 38 and 40. It uses the same half-second CheckStatus polling and off
 * condition as obstacleFunctions, and OnBecameInvisible restores the on state before passing the
 * lower sprite to OT.DestroyObject.
 */
using UnityEngine;

[System.Serializable]
public class obstacleFunctions2 : MonoBehaviour {
	public Transform	myTransform;
	
	public GameObject	animSprite;
	
	public OTSprite	downSprite;
	public OTSprite upSprite;
	
	
	public Collider myCollider;
	
	bool	status;
	
	public	obstacleFunctions2 (){
		status = true;
	}
	
	public virtual void  Initialize ( object posX  ){
		Vector2 spritePos = downSprite.position;
		spritePos.x = (float) posX;
		downSprite.position = spritePos;
		downSprite.depth = -1;
		Vector3 pos = myTransform.position;
		pos.z = -1;
		myTransform.position = pos;
		// Unlike obstacleFunctions, myCollider is used here without a null check, so it must be
		// assigned.
		myCollider.enabled = true;
		if ((!gameControl.obstacleTurnOn) && (status != gameControl.obstacleTurnOn) && (!playerControl.flashMan)){
			downSprite.frameIndex = 39;
			upSprite.frameIndex = 41;
			animSprite.active = false;
			myCollider.enabled = false;
			status = gameControl.obstacleTurnOn;
		}else{
			InvokeRepeating("CheckStatus", 0.5f, 0.5f);
		}
		
	}
	
	public virtual void  CheckStatus (){
		if ((!gameControl.obstacleTurnOn) && (status != gameControl.obstacleTurnOn) && (!playerControl.flashMan)){
			downSprite.frameIndex = 39;
			upSprite.frameIndex = 41;
			animSprite.active = false;
			myCollider.enabled = false;
			status = gameControl.obstacleTurnOn;
			CancelInvoke();
			
		}
	}
	
	public virtual void  OnBecameInvisible (){
		CancelInvoke();
		status = true;
		downSprite.frameIndex = 38;
		upSprite.frameIndex = 40;
		animSprite.active = true;
		
		myCollider.enabled = true;
		OT.DestroyObject(downSprite);
	}
	
}
