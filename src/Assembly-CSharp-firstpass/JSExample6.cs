/*
 * Empty MonoBehaviour component whose constructor and Main method do nothing.
 */
using System;
using UnityEngine;

[Serializable]
public class JSExample6 : MonoBehaviour
{
    public JSExample6()
    {
    }

    public virtual void Main()
    {
    }
}
