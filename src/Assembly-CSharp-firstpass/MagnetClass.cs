/*
 * Serializable bundle of three floats, radius, power and time, set by the constructor.
 */
using System;

[Serializable]
public class MagnetClass
{
    public float radius;
    public float power;
    public float time;

    public MagnetClass(float r, float p, float t)
    {
        this.radius = r;
        this.power = p;
        this.time = t;
    }
}
