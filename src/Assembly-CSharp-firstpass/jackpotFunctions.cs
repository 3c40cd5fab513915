/*
 * Blinks this object's renderer once start is set to true: the renderer is shown at once and then
 * toggled each time the scheduled moment passes. The first two waits come from firstTimes, and
 * later waits alternate between times[0] and times[1].
 */
using System;
using UnityEngine;

[Serializable]
public class jackpotFunctions : MonoBehaviour
{
    public bool start;
    public float[] times;
    public float[] firstTimes;
    private bool firstTime;
    private int actTime;
    private float nextModifyTime;
    
    public jackpotFunctions()
    {
        times = new float[2];
        firstTimes = new float[2];
        actTime = 1;
    }
    
    public virtual void Start()
    {
    }
    
    public virtual void Update()
    {
        if (start) {
            nextModifyTime = (Time.time + firstTimes[0]);
            renderer.enabled = true;
            start = false;
            firstTime = true;
        }
        
        // A nextModifyTime of 0 means the blinking has never been started.
        if (0 != nextModifyTime && Time.time > nextModifyTime) {
            if (!renderer.enabled) renderer.enabled = true;
            else renderer.enabled = false;
            if (firstTime) nextModifyTime = (Time.time + firstTimes[actTime]);
            else nextModifyTime = (Time.time + times[actTime]);
            actTime++;
            if (actTime >= 2) {
                actTime = 0;
                firstTime = false;
            }
        }
    }
    
    public virtual void Main()
    {
    }
}
