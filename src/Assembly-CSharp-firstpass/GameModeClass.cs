/*
 * Holds a game mode's speed settings and splits a run into three difficulty bands by distance: up
 * to mediumDistance is easy, up to hardDistance is medium, and anything beyond is hard. Each
 * method answers from the band of the current distance, which callers must keep updated.
 */
using System;
using UnityEngine;

[Serializable]
public class GameModeClass
{
    public string name;
    public float distance;
    public float startSpeed;
    public float targetSpeed;
    public float maxSpeedEasy;
    public float mediumDistance;
    public float maxSpeedMedium;
    public float hardDistance;
    public float maxSpeedHard;

    public GameModeClass(string n, float ss, float mse, float md, float msm, float hd, float msh)
    {
        this.name = n;
        this.startSpeed = ss;
        // targetSpeed starts equal to startSpeed, and canAccelerate compares it with the cap of
        // the current band.
        this.targetSpeed = ss;
        this.maxSpeedEasy = mse;
        this.mediumDistance = md;
        this.maxSpeedMedium = msm;
        this.hardDistance = hd;
        this.maxSpeedHard = msh;
    }

    public virtual int getDifficult()
    {
        return this.distance <= this.mediumDistance ? 0 : this.distance <= this.hardDistance ? 1 : 2;
    }

    public virtual float actmaxSpeed()
    {
        return this.distance <= this.mediumDistance ? this.maxSpeedEasy : this.distance <= this.hardDistance ? this.maxSpeedMedium : this.maxSpeedHard;
    }

    public virtual bool canAccelerate()
    {
        return this.distance <= this.mediumDistance ? this.targetSpeed < this.maxSpeedEasy : this.distance <= this.hardDistance ? this.targetSpeed < this.maxSpeedMedium : this.targetSpeed < this.maxSpeedHard;
    }
}
