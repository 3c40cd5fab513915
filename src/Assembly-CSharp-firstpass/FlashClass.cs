/*
 * Serializable bundle of a float duration, a float speed and an integer distance multiplier.
 */
using System;

[Serializable]
public class FlashClass
{
    public float duration;
    public float speed;
    public int distmultiplier;

    public FlashClass(float d, float s, int dm)
    {
        this.duration = d;
        this.speed = s;
        this.distmultiplier = dm;
    }
}
