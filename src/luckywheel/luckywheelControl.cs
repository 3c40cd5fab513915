/*
 * Runs a spin-the-wheel prize round. OnEnable resets the public static flags, which other
 * components can read or set, and restarts the timers. After startTime seconds, Update speeds the
 * wheel up to rotationSpeed. Once pressedButton is set elsewhere, Update brakes the wheel, picks
 * the nearest of 24 slots spaced 15 degrees apart, eases onto it and applies that slot's prize.
 * Most prizes then schedule TheEnd or SecondChance, which start a camera fade and deactivate the
 * object one second later. A "newspin" prize restarts the spin instead.
 */
using System;
using UnityEngine;

[Serializable]
public class luckywheelControl : MonoBehaviour
{
	public bool teszt;
	public Transform mainCamera;
	public OTSprite luckyWheel;
	public OTAnimatingSprite button;
	public float smoothTime;
	public float rotationSpeed;
	public float accForce;
	public float startTime;
	public fadeFunction cameraFade;
	public notwinFunctions notwin;
	public lampFunctions[] lamps;
	public lampFunctions[] wins;
	public OTAnimatingSprite karakter;
	public prize[] prizes = new prize[24];
	public cheatKeyClass[] cheatKeys;
	public AudioClips[] sounds;
	private float startRotatingTime;
	private float targetRotationSpeed;
	private float actualRotationSpeed;
	private float rotVelocity;
	private int targetPrizeId;
	private int cheatKeyPressed;
	private int finishSpeed = 4;
	[NonSerialized] public static bool pressedButton;
	[NonSerialized] public static bool accelerationFinish;
	[NonSerialized] public static bool rotationFinish;
	[NonSerialized] public static bool resetButton;
	private float stopRotating;
	private bool canSlowDown;
	private string wheelSound = string.Empty;
	private string mainSound = string.Empty;
	private bool loadSoundIsDone;
	
	public virtual void Start()
	{
		targetRotationSpeed = rotationSpeed;
		// The wheel stays still until this time, which is startTime seconds after now.
		startRotatingTime = Time.time + startTime;
		int i;
		for (i = 0; i < 24; i++)
		{
			// Slot i sits at i*15 degrees, so slot 23 is at 345 and the 24 slots cover the full
			// circle.
			prizes[i].angle = (i * 15);
		}
		loadSoundIsDone = true;
	}
	
	public virtual void OnEnable()
	{
		Vector3 position = transform.position;
		position.x = mainCamera.position.x;
		transform.position = position;
		targetRotationSpeed = rotationSpeed;
		startRotatingTime = Time.time + startTime;
		pressedButton = false;
		accelerationFinish = false;
		rotationFinish = false;
		resetButton = true;
		cheatKeyPressed = 0;
		// This undoes the 40 that a cheat key sets, so the next round eases at the normal speed.
		finishSpeed = 4;
		stopRotating = 0;
		PlayerStat.increaseValue("lucky", "game", 1);
		// The coin count is copied here before any prize from this round is added to coins.
		gameControl.collectedCoins = gameControl.coins;
		musicControl.ChangeTo(3, 0);
		audio.volume = Settings.soundVolume;
		(Camera.main.GetComponent("UICamera") as MonoBehaviour).enabled = true;
		if (Settings.AdEnabled)
		{
		}
	}
	
	public virtual void Update()
	{
		int i = 0;
		if ((Time.time > startRotatingTime) && !pressedButton)
		{
			if ((wheelSound != "Rotating") && loadSoundIsDone)
			{
				luckyWheel.audio.clip = getAudioClip(3);
				luckyWheel.audio.loop = true;
				luckyWheel.audio.Play();
				wheelSound = "Rotating";
			}
			// accForce is in degrees per second squared. The speed is snapped to the target when
			// it comes within 0.2, which flashes the button and marks acceleration as done.
			if (actualRotationSpeed != targetRotationSpeed)
			{
				actualRotationSpeed = Mathf.MoveTowards(actualRotationSpeed, targetRotationSpeed, accForce * Time.deltaTime);
				if (Mathf.Abs((targetRotationSpeed - actualRotationSpeed)) < 0.2f)
				{
					actualRotationSpeed = targetRotationSpeed;
					button.PlayLoop("Flashing");
					accelerationFinish = true;
					// This clears rotationFinish again after a "newspin" round, so the next stop
					// can apply a prize.
					rotationFinish = false;
				}
			}
			luckyWheel.rotation = (luckyWheel.rotation + (actualRotationSpeed * Time.deltaTime));
		}
		if (pressedButton)
		{
			if (wheelSound != "Stoping")
			{
				luckyWheel.audio.clip = getAudioClip(4);
				luckyWheel.audio.loop = false;
				luckyWheel.audio.Play();
				wheelSound = "Stoping";
			}
			if (actualRotationSpeed != 0)
			{
				if (!canSlowDown)
				{
					canSlowDown = true;
				}
				if (canSlowDown)
				{
					// rotVelocity carries SmoothDamp's state between frames, and it is zeroed when
					// the wheel stops so the next brake starts fresh.
					actualRotationSpeed = Mathf.SmoothDamp(actualRotationSpeed, 0, ref rotVelocity, smoothTime);
				}
				// Below 8 degrees per second the wheel stops dead and the slot is chosen from
				// where it stands.
				if (actualRotationSpeed > 8)
				{
					luckyWheel.rotation = (luckyWheel.rotation + (actualRotationSpeed * Time.deltaTime));
					stopRotating = stopRotating + (actualRotationSpeed * Time.deltaTime);
				}
				else
				{
					actualRotationSpeed = 0;
					rotVelocity = 0;
					// Example: a rotation of 97 gives 6.47, which rounds to slot 6 at 90 degrees.
					// A rotation of 355 gives 24, which is above 23 and becomes slot 0.
					targetPrizeId = (int)Mathf.Round(luckyWheel.rotation / 15);
					if (targetPrizeId > 23)
					{
						targetPrizeId = 0;
					}
					if (cheatKeyPressed != 0)
					{
						targetPrizeId = cheatKeyPressed;
						// A cheat key overrides the chosen slot, and the wheel eases to it at 40
						// instead of 4 degrees per second.
						finishSpeed = 40;
					}
				}
			}
			else if (!rotationFinish)
			{
				// DeltaAngle measures the shortest way round, so a rotation of 350 and slot angle
				// 0 count as 10 degrees apart.
				if (Mathf.Abs(Mathf.DeltaAngle(luckyWheel.rotation, prizes[targetPrizeId].angle)) > 0.1f)
				{
					luckyWheel.rotation = Mathf.MoveTowardsAngle(luckyWheel.rotation, prizes[targetPrizeId].angle, finishSpeed * Time.deltaTime);
				}
				else
				{
					luckyWheel.rotation = prizes[targetPrizeId].angle;
					if (prizes[targetPrizeId].name == "notwin")
					{
						PlayerStat.increaseValue("lucky", "notwin", 1);
						notwin.start = true;
						karakter.PlayOnce("Not win");
						audio.clip = getAudioClip(2);
						audio.loop = false;
						audio.Play();
						mainSound = "Not win";
						Invoke("TheEnd", 2);
					}
					else if (prizes[targetPrizeId].name == "jackpot")
					{
						PlayerStat.increaseValue("lucky", "jackpot", 1);
						i = 0;
						while (i < lamps.Length)
						{
							lamps[i].start = true;
							i++;
						}
						karakter.PlayOnce("Jackpot1");
						gameControl.coins = gameControl.coins + 1000;
						audio.clip = getAudioClip(1);
						audio.loop = false;
						audio.Play();
						mainSound = "Jackpot";
						Invoke("TheEnd", 4);
					}
					else if (prizes[targetPrizeId].name == "secondchance")
					{
						PlayerStat.increaseValue("lucky", "secondchance", 1);
						i = 0;
						while (i < wins.Length)
						{
							wins[i].start = true;
							i++;
						}
						karakter.PlayOnce("Win1");
						audio.clip = getAudioClip(5);
						audio.loop = false;
						audio.Play();
						mainSound = "Win";
						Invoke("SecondChance", 2);
					}
					else if (prizes[targetPrizeId].name == "newspin")
					{
						PlayerStat.increaseValue("lucky", "game", 1);
						targetRotationSpeed = rotationSpeed;
						// This restarts acceleration after half the usual delay without going
						// through OnEnable, so the coins snapshot and cheat settings stay as they
						// were.
						startRotatingTime = Time.time + (startTime / 2);
						pressedButton = false;
						accelerationFinish = false;
						resetButton = true;
					}
					else
					{
						i = 0;
						while (i < wins.Length)
						{
							wins[i].start = true;
							i++;
						}
						karakter.PlayOnce("Win1");
						switch (prizes[targetPrizeId].name)
						{
							case "100coin":
								gameControl.coins = gameControl.coins + 100;
								break;
							case "500coin":
								gameControl.coins = gameControl.coins + 500;
								break;
							case "1500coin":
								gameControl.coins = gameControl.coins + 1500;
								break;
							case "doublecoin":
								MoreChance.increaseValue("double_coin");
								break;
							case "rocketstart":
								MoreChance.increaseValue("rocket_start_01");
								break;
						}
						PlayerStat.increaseValue("lucky", prizes[targetPrizeId].name, 1);
						audio.clip = getAudioClip(5);
						audio.loop = false;
						audio.Play();
						mainSound = "Win";
						Invoke("TheEnd", 4);
					}
					canSlowDown = false;
					// This keeps the prize from being applied again on later frames while the
					// wheel sits at 0 speed.
					rotationFinish = true;
				}
			}
		}
		else
		{
			// Whenever the button is not pressed, the looping main clip is started once and marked
			// in mainSound.
			if ((mainSound != "Music") && loadSoundIsDone)
			{
				audio.clip = getAudioClip(0);
				audio.loop = true;
				audio.Play();
				mainSound = "Music";
			}
		}
	}
	
	public virtual void SecondChance()
	{
		(Camera.main.GetComponent("UICamera") as MonoBehaviour).enabled = false;
		musicControl.TurnOff();
		cameraFade.gameObject.active = true;
		// The fade component is given this target string, and fadingStart begins its fade.
		cameraFade.fadingTarget = "secondChance";
		cameraFade.fadingStart = true;
		Invoke("HideThis", 1);
	}
	
	public virtual void TheEnd()
	{
		musicControl.TurnOff();
		cameraFade.gameObject.active = true;
		cameraFade.fadingTarget = "theend";
		cameraFade.fadingStart = true;
		Invoke("HideThis", 1);
	}
	
	public virtual void HideThis()
	{
		// This deactivates the object and its children, so the next activation runs OnEnable and
		// resets the round.
		gameObject.SetActiveRecursively(false);
	}
	
	public virtual AudioClip getAudioClip(int id)
	{
		// This returns null until Start has set loadSoundIsDone. Otherwise it returns the first
		// clip of the chosen entry.
		if (!loadSoundIsDone)
		{
			return null;
		}
		return sounds[id].audio[0];
	}
	
	public virtual void Main()
	{
	}
	
	static luckywheelControl()
	{
		pressedButton = false;
		accelerationFinish = false;
		rotationFinish = false;
		resetButton = false;
	}
}
