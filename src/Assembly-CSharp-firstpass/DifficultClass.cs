/*
 * Serializable named pair of float values for medium and hard, set by the constructor.
 */
using System;

[Serializable]
public class DifficultClass
{
    public string name;
    public float medium;
    public float hard;

    public DifficultClass(string n, float m, float h)
    {
        this.name = n;
        this.medium = m;
        this.hard = h;
    }
}
