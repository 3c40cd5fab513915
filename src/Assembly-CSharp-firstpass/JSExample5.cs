/*
 * Empty MonoBehaviour component whose constructor and Main method do nothing.
 */
using System;
using UnityEngine;

[Serializable]
public class JSExample5 : MonoBehaviour
{
    public JSExample5()
    {
    }

    public virtual void Main()
    {
    }
}
