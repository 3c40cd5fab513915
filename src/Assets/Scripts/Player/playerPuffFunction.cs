/*
 * Plays a one-shot puff each time the object is enabled and deactivates the object when its own
 * sprite's animation finishes.
 */
using System;
using UnityEngine;
[Serializable]
public class playerPuffFunction : MonoBehaviour
{
	public OTAnimatingSprite sprite;
	private bool initialize = true;

	public virtual void Start()
	{
		sprite.InitCallBacks(this);
	}

	public virtual void OnEnable()
	{
		sprite.PlayOnce("Anim");
	}

	public virtual void OnAnimationFinish(OTObject owner)
	{
		if (owner == sprite)
		{
			gameObject.active = false;
		}
	}
}
