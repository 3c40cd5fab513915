/*
 * Pulses the sprite's alpha over and over: it waits animWaitTime with alpha at 0, fades from 0 to
 * 1 over alphaAnimTime, fades back to 0 over the same time, then waits again.
 */
using System;

[Serializable]
public class redlightControl : UnityEngine.MonoBehaviour
{
	public new virtual void OnEnable()
	{
		sprite = (OTSprite)gameObject.GetComponent(typeof(OTSprite));
		sprite.alpha = 0;
		nextChangeTime = (UnityEngine.Time.time + animWaitTime);
		alphaAnim = false;
	}
	
	public new virtual void Update()
	{
		if(alphaAnim)
		{
			// Lerp clamps its factor at 1, so alpha lands exactly on targetAlpha once
			// alphaAnimTime has passed, and the equality check below can succeed. For example,
			// with alphaAnimTime 0.5, alpha is 0.5 after 0.25 s.
			sprite.alpha = UnityEngine.Mathf.Lerp(actAlpha,targetAlpha,((UnityEngine.Time.time - alphaAnimStartTime) / alphaAnimTime));
			if(sprite.alpha == targetAlpha)
			{
				if(targetAlpha != 0)
				{
					targetAlpha = 0;
					actAlpha = 1.0F;
					alphaAnimStartTime = UnityEngine.Time.time;
				}
				else
				{
					alphaAnim = false;
					nextChangeTime = (UnityEngine.Time.time + animWaitTime);
				}
			}
		}
		else
		{
			if(!((UnityEngine.Time.time <= nextChangeTime)))
			{
				alphaAnimStartTime = UnityEngine.Time.time;
				targetAlpha = 1.0F;
				actAlpha = 0;
				alphaAnim = true;
			}
		}
	}
	
	public float alphaAnimTime;
	
	public float animWaitTime;
	
	private OTSprite sprite;
	
	private float actAlpha;
	
	private float targetAlpha;
	
	private float alphaAnimStartTime;
	
	private bool alphaAnim;
	
	private float nextChangeTime;
}
