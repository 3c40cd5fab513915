/*
 * Empty MonoBehaviour component whose constructor and Main method do nothing.
 */
using System;
using UnityEngine;

[Serializable]
public class JSExample3 : MonoBehaviour
{
    public JSExample3()
    {
    }

    public virtual void Main()
    {
    }
}
