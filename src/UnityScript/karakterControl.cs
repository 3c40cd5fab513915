/*
 * Plays a chain of sprite animations, one per entry in phases, after waitAnimTime seconds. When a
 * phase finishes, the next one starts. Starting the phase at index 2 also activates the player and
 * starts the game. A per-frame callback moves the sprite to positions listed for the current
 * phase.
 */
using System;

[Serializable]
public class karakterControl : UnityEngine.MonoBehaviour
{
	public new virtual void Start()
	{
		sprite = gameObject.GetComponent("OTAnimatingSprite") as OTAnimatingSprite;
		myTransform = transform;
		sprite.InitCallBacks(this);
		defPos = myTransform.position;
	}
	
	public new virtual void OnEnable()
	{
		// Unity calls OnEnable before Start, so on the first enable sprite is still null and only
		// the timer is set; later enables also reset the sprite to idle at its start position.
		if(sprite && myTransform)
		{
			sprite.PlayOnce("idle");
			sprite.position = new UnityEngine.Vector2(defPos.x,defPos.y);
			animPlayed = false;
			difX = UnityEngine.Vector3.zero;
		}
		nextPhase = 0;
		nextPhaseTime = (UnityEngine.Time.time + waitAnimTime);
	}
	
	public new virtual void Update()
	{
		if(!(animPlayed))
		{
			if(!((UnityEngine.Time.time <= nextPhaseTime)))
			{
				sprite.PlayOnce(phases[nextPhase].name);
				animPlayed = true;
			}
		}
	}
	
	public virtual void OnAnimationFinish(OTObject owner)
	{
		if(owner == sprite)
		{
			if(sprite.animationFrameset == phases[nextPhase].name)
			{
				// After the last phase, idle plays and the index steps back to the last phase.
				// Because idle never matches a phase name, the chain stops there.
				nextPhase++;
				if(nextPhase < phases.Length)
				{
					sprite.PlayOnce(phases[nextPhase].name);
					// Reaching index 2 (the third phase) is what starts gameplay.
					if(nextPhase == 2)
					{
						gameControl.initialize = true;
						Player.gameObject.active = true;
						gameControl.gameStarted = true;
						gameControl.Speed = 3;
					}
				}
				else
				{
					sprite.PlayOnce("idle");
					nextPhase--;
				}
			}
		}
	}
	
	public virtual void onAnimationFrame(OTObject owner)
	{
		if(owner == sprite)
		{
			var arr = phases[nextPhase].pos;
			if(arr.Length!=0)
			{
				for(var c= 0; (c < arr.Length); ++c)
				{
					if(phases[nextPhase].pos[c].frame == sprite.frameIndex)
					{
						// difX is only ever set to zero, so the listed positions are used as
						// absolute positions.
						sprite.position = (phases[nextPhase].pos[c].pos + difX);
						break;
					}
				}
			}
		}
	}
	
	public float waitAnimTime;
	
	public Phase[] phases;
	
	public UnityEngine.Transform Player;
	
	private UnityEngine.Transform myTransform;
	
	private OTAnimatingSprite sprite;
	
	private float nextPhaseTime;
	
	private int nextPhase;
	
	private bool animPlayed;
	
	private UnityEngine.Vector3 difX;
	
	private UnityEngine.Vector3 defPos;
}
