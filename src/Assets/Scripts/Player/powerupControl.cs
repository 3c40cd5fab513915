/*
 * Spawns power-ups at spaced distances, with separate thresholds for transformation power-ups and
 * for the rest, measured against the current game mode's travelled distance. Callers go through
 * the static Create and Restart, which use the Instance set in Start. After each spawn the
 * threshold moves ahead by a random gap whose range slides with speed. CheckPlayMode polls once a
 * second and rerolls both thresholds when the play mode changes.
 */
using System;
using UnityEngine;

[Serializable]
public class powerupControl : MonoBehaviour
{
	public float maxHeight = 2.2f;
	public float minHeight = 0.75f;
	public PowerUp[] PowerUps;
	/// <summary>
	/// Both defaults are replaced from Settings in Awake.
	/// </summary>
	public Distance createTransformDist = new Distance(50, 40, 60, 80, 120);
	public Distance createPowerupDist = new Distance(25, 20, 30, 50, 60);
	public Transform layer;
	public Transform mainCamera;
	[NonSerialized]
	public static powerupControl Instance;
	private float nextTransformCreateDistance;
	private float nextPowerupCreateDistance;
	private int playMode;
	private GameObject powerup;
	private int rand;

	public virtual void Awake()
	{
		createTransformDist = Settings.createTransformDist;
		createPowerupDist = Settings.createPowerupDist;
	}

	public virtual void Start()
	{
		Instance = this;
		nextTransformCreateDistance = createTransformDist.start;
		nextPowerupCreateDistance = createPowerupDist.start;
		InvokeRepeating("CheckPlayMode", 1f, 1f);
	}

	public virtual float getDistance(Distance dist)
	{
		// The next threshold is current distance plus a random gap between Lerp(min1,min2,f) and
		// Lerp(max1,max2,f), where f is speed's fraction from startSpeed to actmaxSpeed. With min
		// 20→30, max 50→60 and f 0.5, the gap falls in 25..55. Distance uses the cached playMode,
		// while speeds use playerControl.playMode.
		float result = gameControl.gameModes[playMode].distance;
		float speedFraction = (gameControl.Speed - gameControl.gameModes[playerControl.playMode].startSpeed) / (gameControl.gameModes[playerControl.playMode].actmaxSpeed() - gameControl.gameModes[playerControl.playMode].startSpeed);

		result += UnityEngine.Random.Range(Mathf.Lerp(dist.min1, dist.min2, speedFraction), Mathf.Lerp(dist.max1, dist.max2, speedFraction));
		return result;
	}

	public virtual void CheckPlayMode()
	{
		if (playMode != playerControl.playMode)
		{
			playMode = playerControl.playMode;
			nextTransformCreateDistance = getDistance(createTransformDist);
			nextPowerupCreateDistance = getDistance(createPowerupDist);
		}
	}

	public virtual void myRestart()
	{
		nextTransformCreateDistance = createTransformDist.start;
		nextPowerupCreateDistance = createPowerupDist.start;
	}

	public virtual void myCreate(float posY, int itemId)
	{
		// A nonzero itemId picks that entry counting from 1; 0 picks a random entry.
		if (itemId != 0)
		{
			rand = itemId - 1;
		}
		else
		{
			rand = UnityEngine.Random.Range(0, PowerUps.Length);
		}
		// A transformation is skipped while rocketMan or deszkaMan is active; the threshold stays
		// where it is, so a later call can still spawn it.
		if (PowerUps[rand].transform)
		{
			if (!(gameControl.gameModes[playMode].distance < nextTransformCreateDistance))
			{
				if (!playerControl.rocketMan)
				{
					if (!playerControl.deszkaMan)
					{
						// A posY of 0 requests a random height between minHeight and maxHeight.
						if (posY == 0f)
						{
							posY = UnityEngine.Random.Range(minHeight, maxHeight);
						}
						powerup = OT.CreateObject(PowerUps[rand].name);
						powerup.transform.parent = layer;
						((powerupFunction)powerup.GetComponent(typeof(powerupFunction))).Initialize(mainCamera.position.x - 1.5f, posY);
						nextTransformCreateDistance = getDistance(createTransformDist);
						return;
					}
				}
				return;
			}
		}
		else if (!(gameControl.gameModes[playMode].distance < nextPowerupCreateDistance))
		{
			if (posY == 0f)
			{
				posY = UnityEngine.Random.Range(minHeight, maxHeight);
			}
			powerup = OT.CreateObject(PowerUps[rand].name);
			powerup.transform.parent = layer;
			((powerupFunction)powerup.GetComponent(typeof(powerupFunction))).Initialize(mainCamera.position.x - 1.5f, posY);
			nextPowerupCreateDistance = getDistance(createPowerupDist);
			return;
		}
	}

	public static void Create(float posY, int itemId)
	{
		Instance.myCreate(posY, itemId);
	}

	public static void Restart()
	{
		Instance.myRestart();
	}
}
