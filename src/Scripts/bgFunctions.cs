/*
 * Positions a background sprite and removes it once it leaves view. Awake caches the OTSprite,
 * which Initialize needs. The sprite is destroyed only while the game runs and the lucky wheel is
 * off.
 */
using UnityEngine;

[System.Serializable]
public class bgFunctions : MonoBehaviour
{
	private Transform myTransform;
	
	private OTSprite sprite;

	public virtual void Awake ()
	{
		// Cache component lookup at startup instead of doing this every frame 
		myTransform = transform;
		
		sprite = gameObject.GetComponent(typeof(OTSprite)) as OTSprite;
		
	}
	public virtual void Initialize (float posX, float posY, int frameIndex, int depth)
	{
		sprite.position = new Vector2(posX, posY);
		sprite.frameIndex = frameIndex;
		sprite.depth = depth;
	}

	public virtual void OnBecameInvisible () {
			if(!gameControl.luckywheelStart)
			if(gameControl.gameStarted)
				OT.DestroyObject(sprite);
		
	}

}
