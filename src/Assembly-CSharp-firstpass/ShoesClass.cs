/*
 * Serializable bundle of three integers, increase, decrease and power, set by the constructor.
 */
using System;
using UnityEngine;

[Serializable]
public class ShoesClass
{
    public int increase;
    public int decrease;
    public int power;

    public ShoesClass(int i, int d, int p)
    {
        this.increase = i;
        this.decrease = d;
        this.power = p;
    }
}
