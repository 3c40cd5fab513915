/*
 * Serializable entry with a player name and an integer distance, plus a position and a display
 * transform for later use.
 */
using System;
using System.Runtime.CompilerServices;
using UnityEngine;

[Serializable]
public class DisplayListClass
{
    public string playerName;
    public int distance;
    public float posX;
    public Transform displayObj;

    /// <summary>
    /// Only the name and distance come from arguments; posX starts at zero and displayObj as null.
    /// </summary>
    public DisplayListClass(string p, int d)
    {
        this.playerName = p;
        this.distance = d;
        this.posX = 0f;
        this.displayObj = null;
    }
}
