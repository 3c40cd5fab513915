/*
 * Names one start-screen step; turnOn and turnOff toggle its renderer.
 */
using System;

[Serializable]
public class @event
{
	
	public string name;
	
	public UnityEngine.Renderer obj;
}
