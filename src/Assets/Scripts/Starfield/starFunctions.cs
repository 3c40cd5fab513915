/*
 * Places a star sprite at a given x, then checks five times a second and destroys it once x plus
 * its scale width falls below zero.
 */
using System;
using UnityEngine;

[Serializable]
public class starFunctions : MonoBehaviour
{
	public OTFilledSprite sprite;
	public Transform myTransform;

	public virtual void Initialize(float posX)
	{
		sprite.position = new Vector2(posX, 0f);
		sprite.depth = 5;
		InvokeRepeating("CheckingForDelete", 1f, 0.2f);
	}

	public virtual void CheckingForDelete()
	{
		if (!(myTransform.position.x + myTransform.localScale.x >= 0f))
		{
			CancelInvoke();
			OT.DestroyObject(sprite);
		}
	}
}
