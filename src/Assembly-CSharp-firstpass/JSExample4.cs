/*
 * MonoBehaviour that holds a JSMover4 prototype reference, two flags and zoom settings; its Main
 * method is empty.
 */
using System;
using System.Runtime.CompilerServices;
using UnityEngine;

[Serializable]
public class JSExample4 : MonoBehaviour
{
    public JSMover4 moverPrototype;
    private bool initialized;
    private bool zooming;
    private double zoomSpeed;
    private double zoomMin;
    private double zoomMax;

    /// <summary>
    /// Sets the zoom speed to 4 and the zoom range to -2.5 through -1, and the float literals widen
    /// to double.
    /// </summary>
    public JSExample4()
    {
        this.zoomSpeed = 4f;
        this.zoomMin = -2.5f;
        this.zoomMax = -1f;
    }

    public virtual void Main()
    {
    }
}
