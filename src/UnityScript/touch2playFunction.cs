/*
 * Pulses the UISprite alpha with iTween. After animWaitTime hidden, it fades in over
 * alphaAnimTime, holds for 0.5 s, fades out, and repeats.
 */
using System;

[Serializable]
public class touch2playFunction : UnityEngine.MonoBehaviour
{
	public new virtual void OnEnable()
	{
		actAlpha = 0;
		mySprite.color = new UnityEngine.Color(1,1,1,actAlpha);
		nextChangeTime = (UnityEngine.Time.time + animWaitTime);
	}
	
	public new virtual void OnDisable()
	{
		actAlpha = 0;
		mySprite.color = new UnityEngine.Color(1,1,1,actAlpha);
		// Stops running tweens so no late callback overwrites the alpha that was just reset.
		iTween.Stop(gameObject);
	}
	
	public new virtual void Update()
	{
		if((UnityEngine.Time.time > nextChangeTime))
		{
			// Only an alpha of exactly 0 starts a fade in; any other value fades out.
			if((actAlpha == 0))
			{
				targetAlpha = 1;
				// Example: with alphaAnimTime 0.3, the next switch comes 0.8 s later, which is 0.3
				// s of fading plus 0.5 s at full alpha.
				nextChangeTime = (UnityEngine.Time.time + 0.5f + alphaAnimTime);
			}
			else
			{
				targetAlpha = 0;
				nextChangeTime = (UnityEngine.Time.time + animWaitTime + alphaAnimTime);
			}
			iTween.ValueTo(gameObject,iTween.Hash(new System.Object[]
			{
				"from",
				actAlpha,
				"to",
				targetAlpha,
				"delay",
				0f,
				"time",
				alphaAnimTime,
				"onupdatetarget",
				gameObject,
				"onupdate",
				"fadeUpdateCallBack",
				"easetype",
				iTween.EaseType.easeOutQuad
			}));
		}
	}
	
	/// <summary>
	/// iTween calls this by the name given under onupdate, so renaming it breaks the fade.
	/// </summary>
	public virtual void fadeUpdateCallBack(float alpha)
	{
		actAlpha = alpha;
		mySprite.color = new UnityEngine.Color(1,1,1,actAlpha);
	}
	
	public float alphaAnimTime;
	
	public float animWaitTime;
	
	public UISprite mySprite;
	
	private float actAlpha;
	
	private float targetAlpha;
	
	private float nextChangeTime;
}
