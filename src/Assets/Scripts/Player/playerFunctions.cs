/*
 * Turns the player's physics contacts into animation, sound and game-state changes, and moves the
 * player along x each frame. Landing on and leaving layer 8 switch between the walk and jump
 * sprites and start or stop the walking loop. Triggers handle coins, items, enemy stomps and
 * deaths, death hazards, fans and power-up pickups. Update pays out chained stomps, picks the
 * looping clip on audio1 from the playerControl mode flags, and advances x by gameControl.Speed.
 * FixedUpdate pushes the player vertically while a fan is active. All clips come through
 * getAudioClip, which returns null until Start has finished.
 */
using System;
using UnityEngine;

[Serializable]
public class playerFunctions : MonoBehaviour
{
	public OTAnimatingSprite shadowSprite;
	public Transform coinHitPrefab;
	public Transform itemHitPrefab;
	/// <summary>
	/// Indexed by id in getAudioClip; each entry holds alternative clips, and one of them is picked
	/// at random on every request.
	/// </summary>
	public AudioClips[] sounds;
	/// <summary>
	/// audio1 carries the looping state sounds (walking and mode loops); audio2 only plays one-shot
	/// effects.
	/// </summary>
	public AudioSource audio1;
	public AudioSource audio2;
	/// <summary>
	/// Last gravity-boot state seen by Update, so the switch sound plays once per change rather
	/// than every frame.
	/// </summary>
	private bool gravityBoot;
	private OTAnimatingSprite headSprite;
	private OTAnimatingSprite handSprite;
	private OTAnimatingSprite footSprite;
	private OTAnimatingSprite godSprite;
	private bool jumpCanEnd;
	private Transform myTransform;
	private float prevRaycastTime;
	private bool walking = true;
	/// <summary>
	/// headshotTime and headshotNum track a stomp chain; each stomp resets the time, and Update
	/// pays out once 0.25 s pass with no new stomp.
	/// </summary>
	private float headshotTime;
	private int headshotNum;
	/// <summary>
	/// Force at the fan's own height; FixedUpdate adds a speed bonus and fades it out with distance
	/// from the fan.
	/// </summary>
	private float fanForce = 24f;
	private Transform fanTransform;
	private bool fanActive;
	private int fanDirection = 1;
	private float fanStartTime;
	/// <summary>
	/// Stays false until Start ends, so any getAudioClip call made earlier yields null.
	/// </summary>
	private bool loadSoundIsDone;
	/// <summary>
	/// Which loop audio1 holds: 0 normal, 1 rocketMan, 2 deszkaMan, 3 deszkaMan up, 4 flashMan, 5
	/// godMan, 6 superMan.
	/// </summary>
	private int playerStatus;
	private float maxHeightValue;

	public virtual void Awake()
	{
		// Child sprites are looked up by path under this object's name, so the children must keep
		// these names or the GetComponent call fails on null.
		headSprite = UnityEngine.GameObject.Find(gameObject.name + "/Player_Head").GetComponent("OTAnimatingSprite") as OTAnimatingSprite;
		handSprite = UnityEngine.GameObject.Find(gameObject.name + "/Player_Hand").GetComponent("OTAnimatingSprite") as OTAnimatingSprite;
		footSprite = UnityEngine.GameObject.Find(gameObject.name + "/Player_Foot").GetComponent("OTAnimatingSprite") as OTAnimatingSprite;
		godSprite = UnityEngine.GameObject.Find(gameObject.name + "/Player_God").GetComponent("OTAnimatingSprite") as OTAnimatingSprite;
		myTransform = transform;
	}

	public virtual void OnEnable()
	{
		// Reapplied on every enable so a volume changed in Settings while disabled takes effect.
		audio1.volume = Settings.soundVolume;
		audio2.volume = Settings.soundVolume;
	}

	public virtual void Start()
	{
		audio1.volume = Settings.soundVolume;
		audio2.volume = Settings.soundVolume;
		// Registers this component as the callback receiver for the three body-part sprites.
		this.headSprite.InitCallBacks(this);
		this.handSprite.InitCallBacks(this);
		this.footSprite.InitCallBacks(this);
		maxHeightValue = myTransform.position.y;
		loadSoundIsDone = true;
	}

	public virtual void OnCollisionEnter(Collision collision)
	{
		// Only layer 8 counts as ground; landing also resets maxHeightValue to the landing height.
		if (collision.gameObject.layer == 8)
		{
			maxHeightValue = myTransform.position.y;
			playerControl.onGround = true;
			if (!playerControl.playerDeath)
			{
				shadowSprite.Play("playerAnim");
				// Normal form loops the separate head, hand and foot sprites, while godMan uses
				// only the single godSprite.
				if (!playerControl.godMan)
				{
					headSprite.looping = true;
					handSprite.looping = true;
					footSprite.looping = true;
					handSprite.Play("walk");
					footSprite.Play("walk");
				}
				if (playerControl.gravityBoot)
				{
					if (playerControl.godMan)
					{
						godSprite.PlayLoop("walkCeiling");
					}
					else
					{
						headSprite.Play("walkCeiling");
					}
				}
				else if (playerControl.godMan)
				{
					godSprite.PlayLoop("walk");
				}
				else
				{
					headSprite.Play("walk");
				}
				walking = true;
				// Walking loop pitch follows speed: Speed 5 gives 0.75 + 5/20 = 1.0, Speed 10
				// gives 1.25. Clip 6 is used with gravity boots and clip 5 without.
				if (playerStatus == 0)
				{
					audio1.loop = true;
					audio1.pitch = 0.75f + gameControl.Speed / 20;
					if (playerControl.gravityBoot)
					{
						audio1.clip = getAudioClip(6);
					}
					else
					{
						audio1.clip = getAudioClip(5);
					}
					audio1.Play();
				}
				else if (playerStatus == 5)
				{
					audio1.clip = getAudioClip(11);
					audio1.loop = true;
					audio1.pitch = 1f;
					audio1.Play();
				}
			}
		}
	}

	public virtual void OnCollisionExit(Collision collision)
	{
		if (collision.gameObject.layer == 8)
		{
			// Only the normal form's walking loop is stopped in the air; mode loops keep playing.
			walking = false;
			playerControl.onGround = false;
			if (playerControl.godMan)
			{
				if (playerControl.gravityBoot)
				{
					godSprite.PlayLoop("jumpCeiling");
				}
				else
				{
					godSprite.PlayLoop("jump");
				}
			}
			else
			{
				headSprite.PlayOnce("jump");
				handSprite.PlayOnce("jump");
				footSprite.PlayOnce("jump");
			}
			shadowSprite.Stop();
			if (playerStatus == 0)
			{
				audio1.pitch = 1f;
				audio1.Stop();
			}
		}
	}

	public virtual void OnTriggerEnter(Collider collision)
	{
		// Set on every trigger entry, before any layer or tag check.
		gameControl.takePicture = true;
		// In play modes 1 and 2, layer 15 reverts the transformation unless the player is
		// immortal, and returns before any other check; in other modes the contact falls through
		// to the checks below.
		if (collision.gameObject.layer == 15)
		{
			if (playerControl.playMode == 1 || playerControl.playMode == 2)
			{
				if (!playerControl.immortal)
				{
					playerControl.transformNormal = true;
				}
				return;
			}
		}
		if (collision.gameObject.layer == 9)
		{
			hitControl.CreateObject(2, collision.transform.position);
			((coinFunction)collision.transform.parent.GetComponent(typeof(coinFunction))).Delete();
		}
		else if (collision.gameObject.layer == 16)
		{
			hitControl.CreateObject(1, collision.transform.position);
			gameControl.items++;
			((itemFunction)collision.transform.parent.GetComponent(typeof(itemFunction))).Delete();
		}
		else if (collision.CompareTag("EnemyHit"))
		{
			// A stomp needs the player falling faster than 0.1 and at least 0.2 above the enemy
			// hit zone: player y 1.3 over enemy y 1.0 stomps, player y 1.1 counts as a hit.
			if (rigidbody.velocity.y < -0.1f && myTransform.position.y >= collision.transform.position.y + 0.2f)
			{
				enemyFunctions ef = (enemyFunctions)collision.transform.parent.gameObject.GetComponent(typeof(enemyFunctions));
				// Marking death keeps one enemy from scoring twice; every new stomp extends the
				// chain window and raises the count.
				if (ef.death == 0)
				{
					ef.death = 1;
					headshotTime = Time.time;
					headshotNum++;
					hitControl.CreateObject(4, collision.transform.position);
				}
				AudioClip acNew = getAudioClip(0);
				if (audio2.clip != acNew || !audio2.isPlaying)
				{
					audio2.PlayOneShot(acNew);
				}
			}
			else if (!playerControl.godMode)
			{
				// deads records the cause (0 enemy, 1 helperDeath, 2 energy sphere), and
				// decreaseLife leaves the life loss to playerControl.
				gameControl.deads[0] = true;
				playerControl.decreaseLife = true;
				audio2.PlayOneShot(getAudioClip(1));
			}
		}
		else if (collision.CompareTag("helperDeath"))
		{
			if (!playerControl.godMode)
			{
				gameControl.deads[1] = true;
				playerControl.decreaseLife = true;
				audio2.PlayOneShot(getAudioClip(4));
			}
		}
		else if (collision.CompareTag("EnergySphereHit"))
		{
			if (!playerControl.godMode)
			{
				gameControl.deads[2] = true;
				playerControl.decreaseLife = true;
				audio2.PlayOneShot(getAudioClip(1));
			}
		}
		else if (collision.CompareTag("helperFanUp"))
		{
			// The fan is remembered so that leaving a different fan does not cancel this one;
			// fanDirection sets the sign of the force.
			fanTransform = collision.transform;
			fanActive = true;
			fanDirection = 1;
		}
		else if (collision.CompareTag("helperFanDown"))
		{
			fanTransform = collision.transform;
			fanActive = true;
			fanDirection = -1;
		}
		else if (collision.CompareTag("PowerUpHit"))
		{
			// Power-ups are only taken in play mode 0 while alive; otherwise they stay in place.
			if (playerControl.playMode == 0 && !playerControl.playerDeath)
			{
				audio2.PlayOneShot(getAudioClip(13));
				((powerupFunction)collision.transform.parent.GetComponent(typeof(powerupFunction))).Delete();
			}
		}
	}

	public virtual void OnTriggerExit(Collider collision)
	{
		if (collision.CompareTag("helperFanUp"))
		{
			if (fanTransform == collision.transform)
			{
				fanActive = false;
			}
		}
		else if (collision.CompareTag("helperFanDown"))
		{
			if (fanTransform == collision.transform)
			{
				fanActive = false;
			}
		}
	}

	public virtual void Update()
	{
		// Pays out the chain after 0.25 s without a stomp: 1 stomp gives 30 xp, 2 give 90, 3 give
		// 250, and longer chains are cleared with no reward. Stomps at t=1.0 and t=1.2 pay 90 xp
		// on the first frame after t=1.45.
		if (headshotNum != 0)
		{
			if (!(Time.time <= headshotTime + 0.25f))
			{
				if (headshotNum == 1)
				{
					poweruptextControl.Show(8);
					gameControl.headshot[0]++;
					gameControl.xp += 30;
				}
				if (headshotNum == 2)
				{
					poweruptextControl.Show(9);
					gameControl.headshot[1]++;
					gameControl.xp += 90;
				}
				if (headshotNum == 3)
				{
					poweruptextControl.Show(10);
					gameControl.headshot[2]++;
					gameControl.xp += 250;
				}
				headshotNum = 0;
				headshotTime = 0f;
			}
		}
		// Mode flags are checked in priority order and the first true one wins; the clip only
		// changes when playerStatus changes, so a running loop is not restarted every frame.
		if (playerControl.rocketMan)
		{
			if (playerStatus != 1)
			{
				audio1.clip = getAudioClip(7);
				audio1.loop = true;
				audio1.pitch = 1f;
				audio1.Play();
				playerStatus = 1;
			}
		}
		else if (playerControl.deszkaMan && !playerControl.deszkaManUp)
		{
			if (playerStatus != 2)
			{
				audio1.clip = getAudioClip(8);
				audio1.loop = true;
				audio1.pitch = 1f;
				audio1.Play();
				playerStatus = 2;
			}
		}
		else if (playerControl.deszkaMan && playerControl.deszkaManUp)
		{
			if (playerStatus != 3)
			{
				audio1.clip = getAudioClip(9);
				audio1.loop = true;
				audio1.pitch = 1f;
				audio1.Play();
				playerStatus = 3;
			}
		}
		else if (playerControl.flashMan)
		{
			if (playerStatus != 4)
			{
				audio1.clip = getAudioClip(10);
				audio1.loop = true;
				audio1.pitch = 1f;
				audio1.Play();
				playerStatus = 4;
			}
		}
		else if (playerControl.godMan)
		{
			if (playerStatus != 5)
			{
				audio1.clip = getAudioClip(11);
				audio1.loop = true;
				audio1.pitch = 1f;
				audio1.Play();
				playerStatus = 5;
			}
		}
		else if (playerControl.superMan)
		{
			if (playerStatus != 6)
			{
				audio1.clip = getAudioClip(12);
				audio1.loop = true;
				audio1.pitch = 1f;
				audio1.Play();
				playerStatus = 6;
			}
		}
		else
		{
			// In normal form, any mode loop is stopped first. A gravity-boot change then plays a
			// one-shot switch clip (2 on, 3 off); otherwise, while walking, the walk loop restarts
			// once that clip ends and its pitch keeps following speed.
			if (playerStatus != 0)
			{
				audio1.loop = false;
				playerStatus = 0;
				audio1.Stop();
			}
			if (gravityBoot != playerControl.gravityBoot)
			{
				audio1.loop = false;
				if (playerControl.gravityBoot)
				{
					audio1.clip = getAudioClip(2);
				}
				else
				{
					audio1.clip = getAudioClip(3);
				}
				audio1.Play();
				gravityBoot = playerControl.gravityBoot;
			}
			else if (walking)
			{
				if (!audio1.isPlaying)
				{
					audio1.loop = true;
					if (playerControl.gravityBoot)
					{
						audio1.clip = getAudioClip(6);
					}
					else
					{
						audio1.clip = getAudioClip(5);
					}
					audio1.Play();
				}
				audio1.pitch = 0.75f + gameControl.Speed / 20;
			}
		}
		// The fan is cancelled on death or when the player drifts more than 0.5 horizontally from
		// it.
		if (fanActive && playerControl.playerDeath)
		{
			fanActive = false;
		}
		if (fanActive)
		{
			if (!(Mathf.Abs(fanTransform.position.x - transform.position.x) <= 0.5f))
			{
				fanActive = false;
			}
		}
		// The player moves Speed units per second along x; the shadow copies only x, so it keeps
		// its own height.
		if (playerControl.publicCanMove && gameControl.Speed != 0f)
		{
			var newX = myTransform.position.x + Time.smoothDeltaTime * gameControl.Speed;
			var pos = myTransform.position;
			pos.x = newX;
			myTransform.position = pos;
			var playerX = myTransform.position.x;
			var shadowPos = shadowSprite.position;
			shadowPos.x = playerX;
			shadowSprite.position = shadowPos;
		}

	}

	public virtual void FixedUpdate()
	{
		if (fanActive)
		{
			// Force fades from fanForce + (Speed - startSpeed) * 24 down to 0 over 3 units past
			// the fan in its direction, and Lerp clamps t to 0..1. With Speed 0.5 above startSpeed
			// the base is 36, and 1.5 units above an up fan gives 18; below it, t clamps to 0 for
			// the full 36.
			float force = Mathf.Lerp(fanForce + (gameControl.Speed - gameControl.gameModes[0].startSpeed) * 24f, 0f, fanDirection * (myTransform.position.y - fanTransform.position.y) / 3f);
			rigidbody.AddForce(new Vector3(0f, fanDirection * force, 0f));
		}
	}

	/// <summary>
	/// Receives the finish callbacks of the sprites registered in Start, and takes no action.
	/// </summary>
	public virtual void OnAnimationFinish(OTObject owner)
	{
	}

	public virtual AudioClip getAudioClip(int id)
	{
		// The integer Random.Range excludes its upper bound, so every clip in the entry has an
		// equal chance.
		return !loadSoundIsDone ? null : sounds[id].audio[UnityEngine.Random.Range(0, sounds[id].audio.Length)];
	}
}
