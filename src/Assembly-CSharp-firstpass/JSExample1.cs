/*
 * Empty MonoBehaviour component whose constructor and Main method do nothing.
 */
using System;
using UnityEngine;

[Serializable]
public class JSExample1 : MonoBehaviour
{
    public JSExample1()
    {
    }

    public virtual void Main()
    {
    }
}
