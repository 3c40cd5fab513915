/*
 * Serializable named speed profile: a start value plus separate maximums for easy, medium and
 * hard.
 */
using System;

[Serializable]
public class SpeedClass
{
    public string name;
    public float start;
    public float maxEasy;
    public float maxMedium;
    public float maxHard;

    public SpeedClass(string n, float ss, float mse, float msm, float msh)
    {
        this.name = n;
        this.start = ss;
        this.maxEasy = mse;
        this.maxMedium = msm;
        this.maxHard = msh;
    }
}
