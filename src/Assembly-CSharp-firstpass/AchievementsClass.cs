/*
 * Serializable record of one achievement: its text, icon, references, target value, points and a
 * finished flag.
 */
using System;
using UnityEngine;

[Serializable]
public class AchievementsClass
{
    public string name;
    public string description;
    public string icon;
    public string refDb;
    public string refid;
    public int targetValue;
    public int point;
    public string gcId;
    public bool finish;
}
