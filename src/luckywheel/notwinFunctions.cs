/*
 * Fades this object's sprite from invisible to opaque over alphaAnimTime seconds each time another
 * component sets start. Enabling the object hides the sprite again.
 */
using System;
using UnityEngine;

[Serializable]
public class notwinFunctions : MonoBehaviour
{
	public bool start;
	public float alphaAnimTime;
	private OTSprite sprite;
	private bool animAlpha;
	private float alphaAnimStartTime;
	
	public virtual void Start()
	{
		sprite = (gameObject.GetComponent(typeof(OTSprite)) as OTSprite);
	}
	
	public virtual void OnEnable()
	{
		if (sprite)
		{
			animAlpha = false;
			sprite.alpha = 0;
		}
	}
	
	public virtual void Update()
	{
		if (start)
		{
			alphaAnimStartTime = Time.time;
			animAlpha = true;
			start = false;
		}
		if (animAlpha)
		{
			// Lerp clamps its factor at 1, so alpha ends at exactly 1 and the equality test below
			// stops the fade.
			sprite.alpha = Mathf.Lerp(0, 1, (Time.time - alphaAnimStartTime) / alphaAnimTime);
			if (sprite.alpha == 1)
			{
				animAlpha = false;
			}
		}
	}
	
	public virtual void Main()
	{
	}
}
