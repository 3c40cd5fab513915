/*
 * Moves one spawned power-up. Initialize places the sprite and sets a 0.1-unit bob range around
 * the start height; Update moves it between the two ends. Delete shifts it 5 units left when
 * collected, and the sprite is destroyed once it leaves view.
 */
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
		// Adds a 2D AudioSource if none exists, since panLevel 0 turns off 3D positioning.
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
		// Bobbing runs only above y 1.2. From a start of 1.5 it swings between 1.45 and 1.55 at
		// 0.5 units/s, about 0.2 s per leg.
		if (!(myTransform.position.y <= 1.2f))
		{

			var newY = Mathf.MoveTowards(myTransform.position.y, targetY, speed * Time.deltaTime);
			var pos = myTransform.position;
			pos.y = newY;
			myTransform.position = pos;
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
		Vector3 pos = myTransform.localPosition;
		pos.z = -2;
		myTransform.localPosition = pos;
	}

	public virtual void Delete()
	{
		// Pickup moves the sprite instead of destroying it, and OnBecameInvisible then does the
		// destroying.
		var xPos = sprite.position.x - 5;
		var pos = sprite.position;
		pos.x = xPos;
		sprite.position = pos;
	}

	public virtual void OnBecameInvisible()
	{
		OT.DestroyObject(sprite);
	}
}
