/*
 * Runs a timed start-screen sequence from events. Each group's steps switch renderers on or off,
 * enable effects, or finish. Finishing swaps the background frame to nextBg, activates
 * startscreen2 and deactivates this object. StartGame makes the same switch at once, unless a
 * menu, exit dialog or GPG window is open. It also hides the menu, disables the UICamera component
 * and turns the music off.
 */
using System;

[Serializable]
public class startScreenControl : UnityEngine.MonoBehaviour
{
	
	public eventListClass[] events;
	
	public OTSprite startscreenBg;
	
	public UnityEngine.Transform startscreen2;
	
	public string nextBg;
	
	public string actBg;
	
	public UnityEngine.GameObject menuObj;
	
	public UnityEngine.GameObject BestDistLabelObj;
	
	public UnityEngine.GameObject MusicObj;
	
	public UnityEngine.GameObject effects;
	
	public float waitTime;
	
	private float nextChangeTime;
	
	public int actEvent;
	
	private bool startAnimEnabled;
	
	private UnityEngine.Vector3 startPos;
	
	public new virtual void Start()
	{
	}
	
	public new virtual void OnEnable()
	{
		if(!(startscreenBg.gameObject.active))
		{
			startscreenBg.gameObject.active = true;
		}
		startscreenBg.frameName = actBg;
		if(menuObj)
		{
			menuObj.active = true;
		}
		BestDistLabelObj.SetActiveRecursively(true);
		// With an empty events array the sequence never starts.
		if(events.Length!=0)
		{
			nextChangeTime = (UnityEngine.Time.time + waitTime);
			startAnimEnabled = true;
		}
		actEvent = 0;
		// waitTime is cleared after it has set the first delay, so any later enable runs the first
		// group on its first Update.
		waitTime = 0;
	}
	
	public new virtual void Update()
	{
		if(startAnimEnabled)
		{
			if(!((UnityEngine.Time.time <= nextChangeTime)))
			{
				// Every group that runs raises the shared flag that startAnimSound uses to play
				// its clip.
				if(!(startAnimSound.start))
				{
					startAnimSound.start = true;
				}
				for(var c= 0; (c < events[actEvent].list.Length); ++c)
				{
					// wait and any unknown name do nothing. Such a group only adds its nextTime
					// delay.
					if(events[actEvent].list[c].name == "wait")
					{
					}
					else
					{
						if(events[actEvent].list[c].name == "effectOn")
						{
							if(effects)
							{
								effects.SetActiveRecursively(true);
							}
						}
						else
						{
							if(events[actEvent].list[c].name == "turnOn")
							{
								events[actEvent].list[c].obj.enabled = true;
							}
							else
							{
								if(events[actEvent].list[c].name == "turnOff")
								{
									events[actEvent].list[c].obj.enabled = false;
								}
								else
								{
									if(events[actEvent].list[c].name == "finish")
									{
										startscreenBg.frameName = nextBg;
										startscreen2.gameObject.SetActiveRecursively(true);
										startPos = transform.position;
										if(actBg == "scifi_startscreen_02")
										{
											musicControl.ChangeTo(2,4.5F);
										}
										// Deactivating this object stops further Updates, but the
										// loop still finishes the remaining steps of this group.
										gameObject.SetActiveRecursively(false);
										startAnimEnabled = false;
									}
								}
							}
						}
					}
				}
				// The delay comes from the group that just ran. The index then wraps back to 0
				// after the last group.
				nextChangeTime = (UnityEngine.Time.time + events[actEvent].nextTime);
				actEvent++;
				if(actEvent >= events.Length)
				{
					actEvent = 0;
				}
			}
		}
	}
	
	public virtual void StartGame()
	{
		if((!MainMenuControl.menuOpened) && (!MainMenuControl.showExitDialog) && (!GPGHandler.showGPGWindow))
		{
			startscreenBg.frameName = nextBg;
			startscreen2.gameObject.SetActiveRecursively(true);
			startPos = transform.position;
			gameObject.SetActiveRecursively(false);
			menuObj.SetActiveRecursively(false);
			((UnityEngine.Behaviour)UnityEngine.Camera.main.GetComponent("UICamera")).enabled = false;
			musicControl.TurnOff();
		}
		else
		{
			return;
		}
	}
}
