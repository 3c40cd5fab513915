/*
 * Places a decor sprite at a given X with depth -1. When it goes out of view it is destroyed
 * through OT, unless gameControl.luckywheelStart is set.
 */
using UnityEngine;

[System.Serializable]
public class decorFunctions : MonoBehaviour {

	public Transform myTransform;
	public OTAnimatingSprite sprite;
	
	public virtual void Initialize (float posX)
	{
		sprite.position = new Vector2(posX, sprite.position.y);
		sprite.depth = -1;
	}

	public virtual void OnBecameInvisible()
	{
		if(!gameControl.luckywheelStart)
			OT.DestroyObject(sprite);
	}
}
