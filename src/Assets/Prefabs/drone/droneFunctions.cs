/*
 * Floats a spinning drone sprite between two heights and removes it after its plaff animation or
 * when it leaves view. Initialize sets the vertical range to posY ± posYdif, picks a random spin
 * direction and rate, and hides plaffSprite. Update spins the sprite and drifts it along world
 * right at (1 - speed) units per second. It also eases Y toward targetY with SmoothDamp and
 * switches to the other bound near each end.
 */
using UnityEngine;

[System.Serializable]
public class droneFunctions : MonoBehaviour {
	
	public float speed;
	public float smoothTime = 1f;
	public Transform myTransform;
	public OTSprite sprite;
	public OTAnimatingSprite plaffSprite;
	
	float maxY;
	float minY;
	
	float mysmoothTime;
	float velocity;
	float targetY;
	
	bool rotationBack;
	int rotationValue;
	
	public virtual void Initialize(float posX, float posY, float posYdif)
	{
		plaffSprite.InitCallBacks(this);
		
		maxY = posY + posYdif;
		minY = posY - posYdif;
		targetY = maxY;
		
		mysmoothTime = smoothTime * 2;
		
		if(Random.Range(0,2) != 0)
			rotationBack = true;
		else
			rotationBack = false;
			
		// The spin rate is 20 to 40 degrees per second, because the integer Random.Range excludes
		// the upper bound 41.
		rotationValue = Random.Range(20,41);
		
		plaffSprite.gameObject.active = false;
		sprite.position = new Vector2(posX, posY);
		
		var tempLocalPos = myTransform.localPosition;
		tempLocalPos.z = -2;
		myTransform.localPosition = tempLocalPos;
		
		sprite.depth = -2;
	}
	
	public virtual void CheckingForDelete()
	{
		// Destroys the drone once its right edge, estimated as X plus its X scale, is left of
		// world X 0.
		if(myTransform.position.x + myTransform.localScale.x < 0)
		{
			CancelInvoke();
			OT.DestroyObject(sprite);
		}
	}
	
	public virtual void Update()
	{
		if(rotationBack)
		     sprite.rotation -= rotationValue * Time.deltaTime;
		else
		     sprite.rotation += rotationValue * Time.deltaTime;
		
		// InverseTransformDirection converts world right into local space, so the drift follows
		// world X whatever the sprite's rotation.
		myTransform.Translate(myTransform.InverseTransformDirection(Vector3.right) * Time.smoothDeltaTime * (1 - speed));
		var tmpY = Mathf.SmoothDamp(sprite.position.y, targetY, ref velocity, mysmoothTime);
		var tmpPos = sprite.position;
		tmpPos.y = tmpY;
		sprite.position = tmpPos;
		
		// Within 0.02 of the target, the target swaps to the other bound and the smoothing time
		// doubles, so each swing starts slowly. The line after this block eases it back toward
		// smoothTime at 2 per second.
		if(Mathf.Abs(targetY - sprite.position.y) < 0.02f)
		{
			if(targetY == maxY)
				targetY = minY;
			else
				targetY = maxY;
			
			mysmoothTime = smoothTime * 2;
		}
		mysmoothTime = Mathf.MoveTowards(mysmoothTime, smoothTime, 2 * Time.deltaTime);
	}
	
	public virtual void OnAnimationFinish (OTObject owner)
	{
      // The drone is destroyed 2 seconds after the plaff animation ends.
      if(owner == plaffSprite)
			Invoke("myDelete", 2);
	}


	public virtual void OnBecameInvisible ()
	{
		// Leaving view destroys the drone only while its renderer is on. After a hit hides the
		// renderer, myDelete handles removal.
		if(renderer.enabled)
			OT.DestroyObject(sprite);
	}

	public virtual void myDelete ()
	{
		OT.DestroyObject(sprite);
	}
}
