/*
 * Drives a spinning energy sphere that drifts along world x while its y swings between two bounds
 * with SmoothDamp. Initialize must be called first to set the bounds, depth and looping animation
 * and sound. The sprite is destroyed once no camera sees it.
 */
using System;
using UnityEngine;

[Serializable]
public class energysphereFunctions : MonoBehaviour
{
	public float smoothTime = 3;

	public Transform myTransform;
	public OTAnimatingSprite sprite;
	public AudioClip bigSound;
	private float maxY;
	private float minY;
	private float speed;
	private float mysmoothTime;
	private float velocity;
	private float targetY;

	public virtual void Initialize ( float posX , float Ycenter , float posYMax , float posYMin , float newsmoothTime , float newspeed ){
		this.sprite.position = new Vector2 (posX, Ycenter);
		this.maxY = posYMax;
		this.minY = posYMin;
		this.smoothTime = newsmoothTime;
		this.speed = newspeed;
		this.targetY = this.maxY;
		// Each leg starts at twice smoothTime, and Update eases it back toward smoothTime, so
		// every swing begins slowly.
		this.mysmoothTime = this.smoothTime * 2;
		this.sprite.depth = -2;
		Vector3 localPos;
		localPos = this.myTransform.localPosition;
		localPos.z = -2;
		this.myTransform.localPosition = localPos;
		this.sprite.PlayLoop ("Big");
		this.audio.clip = this.bigSound;
		this.audio.Play ();
	}

	public virtual void Update (){
		this.sprite.rotation += 30 * Time.deltaTime;
		// The translation works out to world right at 1 - speed units per second; speed 0.25 gives
		// 0.75, and a speed above 1 reverses the drift.
		this.myTransform.Translate (this.myTransform.InverseTransformDirection (Vector3.right) * Time.smoothDeltaTime * (1 - this.speed));
		float newY;
		Vector2 spritePos;
		newY = Mathf.SmoothDamp (this.sprite.position.y, this.targetY, ref this.velocity, this.mysmoothTime);
		spritePos = this.sprite.position;
		spritePos.y = newY;
		this.sprite.position = spritePos;
		// Within 0.02 of the target, the sphere counts as arrived and swaps to the other bound.
		if ((Mathf.Abs (this.targetY - this.sprite.position.y) < 0.02f)) {
			if ((this.targetY == this.maxY)) {
				this.targetY = this.minY;
			}
			else {
				this.targetY = this.maxY;
			}
			this.mysmoothTime = this.smoothTime * 2;
		}
		else {
			// The smooth time falls by 2 per second until it reaches smoothTime.
			this.mysmoothTime = Mathf.MoveTowards (this.mysmoothTime, this.smoothTime, 2 * Time.deltaTime);
		}
	}

	public virtual void OnBecameInvisible (){
		OT.DestroyObject (this.sprite);
	}
}
