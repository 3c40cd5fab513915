/*
 * Empty MonoBehaviour component whose constructor and Main method do nothing.
 */
using System;
using UnityEngine;

[Serializable]
public class JSStar7_1 : MonoBehaviour
{
    public JSStar7_1()
    {
    }

    public virtual void Main()
    {
    }
}
