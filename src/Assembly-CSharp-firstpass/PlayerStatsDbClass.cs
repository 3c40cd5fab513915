/*
 * Serializable named group with an id that holds an array of PlayerStatClass entries.
 */
using System;

[Serializable]
public class PlayerStatsDbClass
{
    public string id;
    public string name;
    public PlayerStatClass[] data;
}
