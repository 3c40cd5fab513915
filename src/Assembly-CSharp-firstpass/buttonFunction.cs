/*
 * Drives a press button's sprite and sound from static flags on luckywheelControl. Update plays
 * the Idle animation again whenever resetButton is raised. Releasing the space key, or calling
 * StopWheel, plays Pressed and a one-shot sound, but only after acceleration has finished and
 * while no press is recorded.
 */
using System;
using UnityEngine;

[Serializable]
public class buttonFunction : MonoBehaviour
{
    public AudioClip pressedSound;
    public OTAnimatingSprite sprite;
    
    public virtual void Update()
    {
        if (luckywheelControl.resetButton) {
            sprite.PlayOnce("Idle");
            // Clearing the flag here makes the Idle reset run only once.
            luckywheelControl.resetButton = false;
        }
        
        if (Input.GetKeyUp("space") && luckywheelControl.accelerationFinish && !luckywheelControl.pressedButton) {
            sprite.PlayOnce("Pressed");
            // Once set, further presses are ignored for as long as this flag stays true.
            luckywheelControl.pressedButton = true;
            audio.PlayOneShot(pressedSound);
        }
    }
    
    public virtual void OnEnable()
    {
        // The sprite is checked first, because enabling can happen before it is assigned.
        if (sprite) sprite.PlayOnce("Idle");
    }
    
    /// <summary>
    /// Does the same as the space-key path, without needing a key.
    /// </summary>
    public virtual void StopWheel()
    {
        
        if (luckywheelControl.accelerationFinish && !luckywheelControl.pressedButton) {
            sprite.PlayOnce("Pressed");
            luckywheelControl.pressedButton = true;
            audio.PlayOneShot(pressedSound);
        }
    }
    
    public virtual void Main()
    {
    }
}
