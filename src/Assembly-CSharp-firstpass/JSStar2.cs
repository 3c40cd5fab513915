/*
 * Empty MonoBehaviour component whose constructor and Main method do nothing.
 */
using System;
using UnityEngine;

[Serializable]
public class JSStar2 : MonoBehaviour
{
    public JSStar2()
    {
    }

    public virtual void Main()
    {
    }
}
