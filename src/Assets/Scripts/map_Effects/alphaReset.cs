/*
 * Makes the object's OTSprite fully transparent whenever the object is enabled after Start has
 * found it.
 */
using System;
using UnityEngine;
[Serializable]
public class alphaReset : MonoBehaviour
{
	private OTSprite sprite;

	public virtual void Start()
	{
		sprite = gameObject.GetComponent(typeof(OTSprite)) as OTSprite;
	}

	public virtual void OnEnable()
	{
		if (sprite)
		{
			sprite.alpha = 0f;
		}
	}

	public virtual void Update()
	{
	}
}
