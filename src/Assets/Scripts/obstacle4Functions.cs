/*
 * Moves an animated obstacle sprite up and down between minY and maxY with SmoothDamp, heading to
 * maxY first.
 */
using UnityEngine;

[System.Serializable]
public class obstacle4Functions : MonoBehaviour {
	public float minY;
	public float maxY;
	public float smoothTime = 0.3f;
	public OTAnimatingSprite sprite;
	
	private float yVelocity;
	private float targetY;
	private bool targetIsSet;
	
	public void OnEnable() {
		sprite.PlayLoop("Anim");
	}
	
	public void Update () {
		if(!targetIsSet){
			targetIsSet = true;
			targetY = maxY;
		}
		
		float newPosition = Mathf.SmoothDamp(sprite.position.y, targetY, ref yVelocity, smoothTime);
		sprite.position = new Vector2(sprite.position.x, newPosition);
		
		// SmoothDamp only approaches its target, so the turn happens within 0.01 of it.
		if(Mathf.Abs(sprite.position.y - targetY) < 0.01f){
			if(targetY == minY){
				targetY = maxY;
			}
			else {
				targetY = minY;
			}
		}
	}
}
