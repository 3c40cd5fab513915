/*
 * Names the object to create for a power-up and flags whether it counts as a transformation.
 */
using System;
[Serializable]
public class PowerUp
{
	public string name;
	public bool transform;

	public PowerUp(string n, int c, bool t)
	{
		name = n;
		transform = t;
	}
}
