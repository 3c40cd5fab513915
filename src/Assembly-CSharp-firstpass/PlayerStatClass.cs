/*
 * Serializable stat entry of three strings, name, id and value, set by the constructor.
 */
using System;

[Serializable]
public class PlayerStatClass
{
    public string name;
    public string id;
    public string value;

    public PlayerStatClass(string n, string i, string v)
    {
        this.name = n;
        this.id = i;
        this.value = v;
    }
}
