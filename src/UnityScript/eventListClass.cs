/*
 * One group of steps run together, then nextTime seconds before the next group.
 */
using System;

[Serializable]
public class eventListClass
{
	
	public @event[] list;
	
	public float nextTime;
}
