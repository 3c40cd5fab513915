/*
 * Empty MonoBehaviour component whose constructor and Main method do nothing.
 */
using System;
using UnityEngine;

[Serializable]
public class JSMover4 : MonoBehaviour
{
    public JSMover4()
    {
    }

    public virtual void Main()
    {
    }
}
