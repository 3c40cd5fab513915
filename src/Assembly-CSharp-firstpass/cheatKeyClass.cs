/*
 * A serializable record pairing a name and a key string with an integer id.
 */
using System;

[Serializable]
public class cheatKeyClass
{
    public string name;
    public string key;
    public int id;
}
