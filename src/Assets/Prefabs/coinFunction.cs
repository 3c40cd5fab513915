/*
 * Plays an animated coin sprite that a magnet power-up can pull toward the player. Initialize
 * places the sprite, starts the Idle frameset, and schedules a repeating magnet check and the
 * first Anim playback. CheckMagnet finds a player transform; once the coin is within magnetDif of
 * it, CheckMagnet sets moveByMagnet and cancels pending invokes. From then on Update steers the
 * coin toward the player every frame. Before that, Anim and Idle alternate through
 * OnAnimationFinish, and the sprite is destroyed through OT when it leaves view.
 */
using UnityEngine;

[System.Serializable]
public class coinFunction : MonoBehaviour {
	
	public OTAnimatingSprite sprite;
	float speed = 0.5f;
	public Transform myTransform;
	
	float minY;
	float maxY;
	
	float targetY;
	
	Transform playerTransform;
	
	bool moveByMagnet;
	float magnetDif;
	Vector2 different;
	
	float waitTime = 1;

	public virtual void OnEnable()
	{
		// The capture radius is read once per enable: the magnet radius plus 0.6 of the magnet
		// zone upgrade. For example, radius 1 and upgrade 0.5 give 1.3.
		magnetDif = gameControl.Magnet.radius + gameControl.magnetZoneUpdate * 0.6f;
	}

	public virtual void Update()
	{
		if(myTransform && sprite && moveByMagnet)
		{
			different = new Vector2(playerTransform.position.x - myTransform.position.x, playerTransform.position.y - myTransform.position.y);
			// The step grows as the coin closes in because it is scaled by power / (distance +
			// 0.2). At distance 0.8 the factor is exactly power, and the 0.2 keeps the divisor
			// above zero on contact.
			myTransform.Translate(different.normalized * Time.smoothDeltaTime * gameControl.Magnet.power * (1 / (different.magnitude + 0.2f)));
		}
	}
	
	public void Initialize(float posX, float posY, float startAnimTime)
	{
		sprite.InitCallBacks(this);
		sprite.position = new Vector2(posX, posY);
		sprite.PlayOnce("Idle");
		
		// The Y bounds sit 0.075 above and below the spawn height, and targetY starts at the upper
		// one.
		minY = posY - 0.075f;
		maxY = posY + 0.075f;
		
		targetY = maxY;
		moveByMagnet = false;
		
		sprite.depth = -2;
		
		var tempLocalPos = myTransform.localPosition;
		tempLocalPos.z = -2;
		myTransform.localPosition = tempLocalPos;
		
		// The first magnet check runs after 1 second and then every 0.5 seconds, until CheckMagnet
		// or OnBecameInvisible cancels it.
		InvokeRepeating("CheckMagnet", 1, 0.5f);
		Invoke("StartAnim", startAnimTime);
	}
	
	public virtual void CheckMagnet()
	{
		if(gameControl.magnetOn && !moveByMagnet)
		{
			// The player transform is resolved once and cached. Known child objects are tried in
			// order before falling back to the Player root.
			if(!playerTransform)
				if(GameObject.Find("/Player/Player_Hand"))
					playerTransform = GameObject.Find("/Player/Player_Hand").transform;
				else if(GameObject.Find("/Player/Player_Deszka"))
					playerTransform = GameObject.Find("/Player/Player_Deszka").transform;
				else if(GameObject.Find("/Player/Player_Jetpack"))
					playerTransform = GameObject.Find("/Player/Player_Jetpack").transform;
				else if(GameObject.Find("/Player/Player_God"))
					playerTransform = GameObject.Find("/Player/Player_God").transform;
				else if(GameObject.Find("/Player/Player_Flash"))
					playerTransform = GameObject.Find("/Player/Player_Flash").transform;
				else
					playerTransform = GameObject.Find("/Player").transform;

			// Distance uses X and Y only, so depth differences are ignored.
			if(new Vector2(playerTransform.position.x - myTransform.position.x, playerTransform.position.y - myTransform.position.y).magnitude <= magnetDif)
			{
				if(sprite.animationFrameset == "Anim")
					sprite.PlayOnce("Idle");
				moveByMagnet = true;
				// CancelInvoke with no name stops both the repeating CheckMagnet and any scheduled
				// StartAnim, so the coin stays on Idle while Update pulls it.
				CancelInvoke();
			}
		}
	}

	public void Delete()
	{
		var tempPos = sprite.position;
		// Shifts the sprite 5 units left without destroying it.
		tempPos.x -= 5;
		sprite.position = tempPos;
	}
	
	public void Animate()
	{
	}

	public virtual void OnBecameInvisible()
	{
		CancelInvoke();
		OT.DestroyObject(sprite);
	}

	public virtual void StartAnim()
	{
		if(!moveByMagnet)
			sprite.PlayOnce("Anim");
	}

	public virtual void OnAnimationFinish(OTObject owner)
	{
		// Only the end of Anim restarts the cycle: Idle plays, and Anim is scheduled again after
		// waitTime, which defaults to 1 second.
		if(owner == sprite && sprite.animationFrameset == "Anim")
		{
			sprite.PlayOnce("Idle");
			Invoke("StartAnim", waitTime);
		}
	}


	
}
