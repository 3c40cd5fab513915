/*
 * Empty MonoBehaviour component whose constructor and Main method do nothing.
 */
using System;
using System.Runtime.CompilerServices;
using UnityEngine;

[Serializable]
public class JSBlock2 : MonoBehaviour
{
    public JSBlock2()
    {
    }

    public virtual void Main()
    {
    }
}
