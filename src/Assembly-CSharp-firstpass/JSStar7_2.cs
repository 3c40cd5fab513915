/*
 * Empty MonoBehaviour component whose constructor and Main method do nothing.
 */
using System;
using System.Runtime.CompilerServices;
using UnityEngine;

[Serializable]
public class JSStar7_2 : MonoBehaviour
{
    public JSStar7_2()
    {
    }

    public virtual void Main()
    {
    }
}
