/*
 * Serializable set of five floats: a start value and two min/max pairs.
 */
using System;

[Serializable]
public class Distance
{
    public float start;
    public float min1;
    public float min2;
    public float max1;
    public float max2;

    /// <summary>
    /// Arguments come in the order start, min1, min2, max1, max2, not as min/max pairs.
    /// </summary>
    public Distance(float s, float mi1, float mi2, float ma1, float ma2)
    {
        this.start = s;
        this.min1 = mi1;
        this.max1 = ma1;
        this.min2 = mi2;
        this.max2 = ma2;
    }
}
