/*
 * When a Player-tagged collider enters this trigger while the player is alive and untransformed,
 * the component's id selects one pickup effect. That effect is set as static flags or timers on
 * playerControl or gameControl, and its usage counter is incremented.
 */
using System;
using UnityEngine;

[Serializable]
public class powerupHitFunction : MonoBehaviour
{
	public string mit;
	public int id;
	public OTSprite sprite;

	public virtual void OnTriggerEnter(Collider collision)
	{
		if (collision.CompareTag("Player"))
		{
			// The pickup is ignored while the player is dead or already in any of the four
			// transformations.
			if (!playerControl.playerDeath)
			{
				if (!playerControl.rocketMan)
				{
					if (!playerControl.deszkaMan)
					{
						if (!playerControl.flashMan)
						{
							if (!playerControl.superMan)
							{
								// Ids outside 1 to 9 change nothing; ids 1 to 4 and 7 only raise a
								// transform request flag and count it.
								if (id == 1)
								{
									playerControl.transformRocketeer = true;
									gameControl.transforms[0]++;
								}
								else if (id == 2)
								{
									playerControl.transformDeszkas = true;
									gameControl.transforms[1]++;
								}
								else if (id == 3)
								{
									// The counter slots are swapped relative to id order: id 3
									// counts in transforms[3] and id 4 in transforms[2].
									playerControl.transformSuper = true;
									gameControl.transforms[3]++;
								}
								else if (id == 4)
								{
									playerControl.transformFlash = true;
									gameControl.transforms[2]++;
								}
								else if (id == 5)
								{
									gameControl.magnetOn = true;
									gameControl.magnetTime = true;
									// For example, at Time.time 10 with Magnet.time 8 and
									// magnetTimeUpdate 2, the magnet ends at 20.
									gameControl.magnetEndTime = Time.time + gameControl.Magnet.time + gameControl.magnetTimeUpdate;
									poweruptextControl.Show(2);
									gameControl.powerup[1]++;
								}
								else if (id == 6)
								{
									gameControl.slowSpeed = true;
									poweruptextControl.Show(3);
									gameControl.powerup[0]++;
								}
								else if (id == 7)
								{
									playerControl.transformGod = true;
									gameControl.transforms[4]++;
								}
								else if (id == 8)
								{
									playerControl.gravityBootChargeUp = true;
									poweruptextControl.Show(5);
									gameControl.powerup[2]++;
								}
								else if (id == 9)
								{
									playerControl.increaseLife = true;
									hitControl.CreateObject(3, collision.transform.position);
									gameControl.powerup[2]++;
								}
							}
						}
					}
				}
			}
		}
	}
}
