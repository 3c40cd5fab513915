using System;
using UnityEngine;

[Serializable]
public class powerupFunction : MonoBehaviour
{
	public OTSprite sprite;
	public Transform myTransform;
	private float speed = 0.5f;
	private float minY;
	private float maxY;
	private float targetY;

	public virtual void Awake()
	{
		if (!audio)
		{
			gameObject.AddComponent(typeof(AudioSource));
			audio.panLevel = 0f;
			audio.pan = 1f;
			audio.playOnAwake = false;
			audio.loop = false;
		}
	}

	public virtual void Update()
	{
		if (!(myTransform.position.y <= 1.2f))
		{

			var mty1 = Mathf.MoveTowards(myTransform.position.y, targetY, speed * Time.deltaTime);
			var mp1 = myTransform.position;
			mp1.y = mty1;
			myTransform.position = mp1;
			if (Mathf.Abs(myTransform.position.y - targetY) < 0.01f)
			{
				if (targetY == maxY)
				{
					targetY = minY;
				}
				else
				{
					targetY = maxY;
				}
			}
		}
	}

	public virtual void Initialize(float posX, float posY)
	{
		sprite.position = new Vector2(posX, posY);
		minY = posY - 0.05f;
		maxY = posY + 0.05f;
		targetY = maxY;
		sprite.depth = -2;
		int num1 = -2;
		Vector3 mp1 = myTransform.localPosition;
		mp1.z = num1;
		myTransform.localPosition = mp1;
	}

	public virtual void Delete()
	{
		var xPos = sprite.position.x - 5;
		var sp1 = sprite.position;
		sp1.x = xPos;
		sprite.position = sp1;
	}

	public virtual void OnBecameInvisible()
	{
		OT.DestroyObject(sprite);
	}
}
