/*
 * Empty MonoBehaviour component whose constructor and Main method do nothing.
 */
using System;
using UnityEngine;

[Serializable]
public class JSBullet3 : MonoBehaviour
{
    public JSBullet3()
    {
    }

    public virtual void Main()
    {
    }
}
