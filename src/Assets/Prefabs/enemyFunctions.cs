/*
 * Runs one ground enemy and its shadow from spawn to removal. Initialize sets position, facing,
 * layer-based scale, tint and collider, picks a standing or walking animation from speed, and
 * starts a repeating off-screen check. Update handles three cases: a set death flag plays the
 * death sequence once, a moving enemy steps X by -speed × direction × 2 per second with the shadow
 * following, and forceToMove nudges a standing one. Standing enemies replay a random Idle frameset
 * after a pause via OnAnimationFinish. CheckingForDelete restores scale, tint and death state,
 * then destroys both sprites through OT.
 */
using UnityEngine;

[System.Serializable]
public class enemyFunctions : MonoBehaviour {
	
	public Transform myTransform;
	
	public OTAnimatingSprite mySprite;
	public OTAnimatingSprite plaffSprite;
	OTAnimatingSprite shadowSprite;
	
	public BoxCollider myCollider;
	
	public int death = 0;
	
	public Vector2 colliderCenterMove;
	public Vector2 colliderCenterIdle;
	
	public float shadowIdleDifX;
	public float shadowMoveDifX;
	public float shadowDeathDifX;
	
	float speed;
	public Vector2 plaffSize;
	
	public bool forceToMove = false;
	
	public float defScaleX;
	public float defScaleY;
	
	public float direction;
	
	float smoothTime = 0.1f;
	
	float yVelocity;
	
	GameObject shadow;
	
	bool deathIsOn = false;
	
	Transform mainCamera;
	
	public virtual void Start()
	{
		// Registers this component for OT animation callbacks so that OnAnimationFinish receives
		// mySprite's events.
		mySprite.InitCallBacks(this);
	}
	
	public virtual void Initialize(float posX, float posY, float mySpeed, int myDirection, GameObject myShadow, object layerId)
	{
		myTransform = transform;
		mySprite = gameObject.GetComponent(typeof(OTAnimatingSprite)) as OTAnimatingSprite;
		mainCamera = Camera.main.transform;
		
		speed = mySpeed;
		direction = myDirection;
		shadow = myShadow;
		
		mySprite.position = new Vector2(posX, posY);
		mySprite.depth = -1;
		
		var tempLocalPos = myTransform.localPosition;
		tempLocalPos.z = -1;
		myTransform.localPosition = tempLocalPos;
		
		// A negative direction mirrors the enemy by turning it 180 degrees about Y; otherwise
		// rotation Y is 0.
		if(direction < 0)
		{
			var tempEulerAngles = myTransform.eulerAngles;
			tempEulerAngles.y = 180;
			myTransform.eulerAngles = tempEulerAngles;
		}else
		{
			var tempEulerAngles = myTransform.eulerAngles;
			tempEulerAngles.y = 0;
			myTransform.eulerAngles = tempEulerAngles;
		}
		// layerId arrives as object, so object.Equals compares the boxed value, and only a boxed
		// int 1, 2 or 3 matches. Only layer 1 keeps the collider enabled.
		if(object.Equals(layerId, 1))
			myCollider.enabled = true;
		else if(object.Equals(layerId, 2))
		{
			myCollider.enabled = false;
			
			// Layer 2 shows the enemy at 75% of its default scale and tints it to 0.75 grey over
			// 0.5 seconds.
			var tempScale = myTransform.localScale;
			tempScale.y = defScaleY * 0.75f;
			myTransform.localScale = tempScale;
			
			tempScale = myTransform.localScale;
			tempScale.x = defScaleX * 0.75f;
			myTransform.localScale = tempScale;
			
			new OTTween(mySprite, 0.5f, OTEasing.Linear)
				.Tween("tintColor", new Color(0.75f, 0.75f, 0.75f, 1), OTEasing.Linear);
		}else if(object.Equals(layerId, 3))
		{
			myCollider.enabled = false;
			
			// Layer 3 uses 50% scale and a 0.5 grey tint.
			var tempScale = myTransform.localScale;
			tempScale.y = defScaleY * 0.5f;
			myTransform.localScale = tempScale;
			
			tempScale = myTransform.localScale;
			tempScale.x = defScaleX * 0.5f;
			myTransform.localScale = tempScale;
			
			new OTTween(mySprite, 0.5f, OTEasing.Linear)
				.Tween("tintColor", new Color(0.5f, 0.5f, 0.5f, 1), OTEasing.Linear);
		}
		
		shadowSprite = shadow.GetComponent("OTAnimatingSprite") as OTAnimatingSprite;
		shadowSprite.position = new Vector2(posX, posY);
		shadowSprite.depth = -1;
		
		var tempLocalPosCol = myCollider.transform.localPosition;
		tempLocalPosCol.z = 0;
		myCollider.transform.localPosition = tempLocalPosCol;
		
		// Speeds below 0.25, including enemyControl's 0.2, make a standing enemy. Speed is zeroed,
		// a random Idle1 to Idle3 plays (the integer Range excludes 4), and the shadow animation
		// stops.
		if(speed < 0.25f)
		{
			speed = 0;
			mySprite.PlayOnce("Idle"+Random.Range(1,4));
			shadowSprite.Stop();
			
			var tempPosShadow = shadow.transform.position;
			tempPosShadow.z = -0.98f;
			shadow.transform.position = tempPosShadow;
			
			// A zero vector means no override, so the collider center keeps its prefab value.
			if(colliderCenterIdle != Vector2.zero)
			{
				var tempColCenter = myCollider.center;
				tempColCenter.x = colliderCenterIdle.x;
				myCollider.center = tempColCenter;
				
				tempColCenter = myCollider.center;
				tempColCenter.y = colliderCenterIdle.y;
				myCollider.center = tempColCenter;
			}
			
			// The shadow's X is offset by shadowIdleDifX in the facing direction.
			var tempXshadow = mySprite.position.x + direction * shadowIdleDifX;
			var tempShadowSpritePos = shadowSprite.position;
			tempShadowSpritePos.x = tempXshadow;
			shadowSprite.position = tempShadowSpritePos;
		}else
		{
			mySprite.PlayLoop("Move");
			shadowSprite.PlayLoop("Anim");
			
			if(colliderCenterMove != Vector2.zero)
			{
				var tempColCenter = myCollider.center;
				tempColCenter.x = colliderCenterMove.x;
				myCollider.center = tempColCenter;
				
				tempColCenter = myCollider.center;
				tempColCenter.y = colliderCenterMove.y;
				myCollider.center = tempColCenter;
			}
			
			// Animation rate scales with walking speed as 0.75 + (speed − 0.25) / 2, so speed 0.5
			// plays at 0.875.
			mySprite.speed = 0.75f + (speed - 0.25f)/2;
			shadowSprite.speed = 0.75f + (speed - 0.25f)/2;
		}
		
		// Enemies with a separate plaff sprite keep it hidden and the body visible until death.
		if(plaffSprite)
		{
			plaffSprite.gameObject.active = false;
			mySprite.gameObject.renderer.enabled = true;
		}

		// The off-screen check starts after 2 seconds and repeats every second.
		InvokeRepeating("CheckingForDelete",2,1f);
	}
	
	public virtual void Update()
	{
		// Any non-zero death triggers this branch once. deathIsOn blocks repeats until
		// CheckingForDelete clears both fields.
		if(death != 0 && !deathIsOn)
		{
			myCollider.enabled = false;
			
			if(plaffSprite)
			{
				// Switches the body to Move and stops it, then hides the body so only the plaff
				// sprite's animation shows.
				mySprite.PlayLoop("Move");
				mySprite.Stop();
				plaffSprite.gameObject.active = true;
				plaffSprite.PlayOnce("Plaff");
				mySprite.gameObject.renderer.enabled = false;
			}else
			{
				mySprite.PlayOnce("Plaff");
				// A standing enemy that has an idle shadow offset is shifted by that offset toward
				// its facing before the death animation plays.
				if(speed == 0 && shadowIdleDifX != 0)
					if(direction > 0)
					{
						var tempX = myTransform.position.x + shadowIdleDifX;
						var tempPos = myTransform.position;
						tempPos.x = tempX;
						myTransform.position = tempPos;
					}else
					{
						var tempX = myTransform.position.x - shadowIdleDifX;
						var tempPos = myTransform.position;
						tempPos.x = tempX;
						myTransform.position = tempPos;
					}
			}
			shadowSprite.Stop();
			speed = 0;
			deathIsOn = true;
			
			// The shadow moves to the death offset. Because speed is now 0, later frames skip the
			// walking branch.
			var tempXshadow = mySprite.position.x + direction * shadowDeathDifX;
			var tempShadowSpritePos = shadowSprite.position;
			tempShadowSpritePos.x = tempXshadow;
			shadowSprite.position = tempShadowSpritePos;
		}else if(speed > 0)
		{
			// forceToMove replaces one frame's step with a step computed as if speed were 1, then
			// clears itself.
			if(forceToMove)
			{
				var tempX = mySprite.position.x - direction * Time.smoothDeltaTime * 2;
				var tempPos = mySprite.position;
				tempPos.x = tempX;
				mySprite.position = tempPos;
				forceToMove = false;
			}else
			{
				var tempX = mySprite.position.x - speed * direction * Time.smoothDeltaTime * 2;
				var tempPos = mySprite.position;
				tempPos.x = tempX;
				mySprite.position = tempPos;
			}
			
			var tempXshadow = mySprite.position.x + direction * shadowMoveDifX;
			var tempShadowSpritePos = shadowSprite.position;
			tempShadowSpritePos.x = tempXshadow;
			shadowSprite.position = tempShadowSpritePos;
		}else if(forceToMove)
		{
			// A standing enemy pushed by forceToMove jumps 1 unit toward positive X in a single
			// frame, and the shadow follows at the idle offset.
			var tempX = mySprite.position.x + 1;
			var tempPos = mySprite.position;
			tempPos.x = tempX;
			mySprite.position = tempPos;
			forceToMove = false;
			
			var tempXshadow = mySprite.position.x + direction * shadowIdleDifX;
			var tempShadowSpritePos = shadowSprite.position;
			tempShadowSpritePos.x = tempXshadow;
			shadowSprite.position = tempShadowSpritePos;
		}
	}
	
	public virtual void OnAnimationFinish(OTObject owner)
	{
		// Only the end of an Idle frameset schedules the next one, after 0.75 to 1.5 seconds. Move
		// loops, and Plaff ends the cycle.
		if(owner == mySprite && mySprite.animationFrameset != "Move" && mySprite.animationFrameset != "Plaff")
		{
			Invoke("StartIdle", Random.Range(0.75f, 1.5f));
		}
	}
	
	public virtual void StartIdle()
	{
		mySprite.PlayOnce("Idle" + Random.Range(1,4));
	}
	
	public virtual void CheckingForDelete()
	{
		// Removes the enemy once its right edge, X plus X scale, is more than 5 units left of the
		// camera's X.
		if(myTransform.position.x + myTransform.localScale.x < mainCamera.position.x - 5)
		{
			CancelInvoke();
			// Death state, scale and tint are restored before destroying, leaving the object at
			// its defaults.
			death = 0;
			deathIsOn = false;
			
			var tempY = defScaleY;
			var tempScale = myTransform.localScale;
			tempScale.y = tempY;
			myTransform.localScale = tempScale;
			
			tempY = defScaleX;
			tempScale = myTransform.localScale;
			tempScale.x = tempY;
			myTransform.localScale = tempScale;
			
			mySprite.tintColor = new Color(1,1,1,1);
			
			OT.DestroyObject(shadowSprite);
			OT.DestroyObject(mySprite);
		}
	}
}
