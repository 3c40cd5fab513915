/*
 * Plays the character sprite's animations: Idle once each time the object is re-enabled, and after
 * the one-shot Win1 or Jackpot1 ends, loops Win2 or Jackpot2 in turn.
 */
using System;
using UnityEngine;

[Serializable]
public class karakterFunctions : MonoBehaviour
{
    private OTAnimatingSprite sprite;
    
    public virtual void Start()
    {
        sprite = gameObject.GetComponent("OTAnimatingSprite") as OTAnimatingSprite;
        sprite.InitCallBacks(this);
    }
    
    public virtual void Update()
    {
    }
    
    public virtual void OnEnable()
    {
        // On the first enable Start has not run yet, so sprite is still null and nothing plays.
        if (sprite) sprite.PlayOnce("Idle");
    }
    
    public virtual void OnAnimationFinish(OTObject owner)
    {
        
        if (owner == sprite) {
            if (sprite.animationFrameset == "Win1") sprite.PlayLoop("Win2");
            else if (sprite.animationFrameset == "Jackpot1") sprite.PlayLoop("Jackpot2");
        }
    }
    
    public virtual void Main()
    {
    }
}
