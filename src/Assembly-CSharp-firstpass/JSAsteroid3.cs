/*
 * Empty MonoBehaviour component whose constructor and Main method do nothing.
 */
using System;
using UnityEngine;

[Serializable]
public class JSAsteroid3 : MonoBehaviour
{
    public JSAsteroid3()
    {
    }

    public virtual void Main()
    {
    }
}
