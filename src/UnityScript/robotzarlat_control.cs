/*
 * Shows the renderer and plays the sprite animation once animWaitTime has passed. When the
 * animation finishes, it hides the renderer and starts the wait again.
 */
using System;

[Serializable]
public class robotzarlat_control : UnityEngine.MonoBehaviour
{
	public robotzarlat_control()
	{
		animWaitTime = 1;
	}
	
	public new virtual void Start()
	{
		sprite = gameObject.GetComponent("OTAnimatingSprite") as OTAnimatingSprite;
		sprite.InitCallBacks(this);
		nextChangeTime = (UnityEngine.Time.time + animWaitTime);
	}
	
	public new virtual void Update()
	{
		if(!((UnityEngine.Time.time <= nextChangeTime)))
		{
			// animEnabled stops Update from restarting the animation on every frame while it
			// plays. OnAnimationFinish clears it.
			if(!(animEnabled))
			{
				renderer.enabled = true;
				sprite.Play();
				animEnabled = true;
			}
		}
	}
	
	public virtual void OnAnimationFinish(OTObject owner)
	{
		if(owner == sprite)
		{
			animEnabled = false;
			nextChangeTime = (UnityEngine.Time.time + animWaitTime);
			renderer.enabled = false;
		}
	}
	
	public float animWaitTime;
	
	private OTAnimatingSprite sprite;
	
	private float nextChangeTime;
	
	private bool animEnabled;
}
