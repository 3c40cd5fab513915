/*
 * Serializable data: a named phase holding a list of frame numbers paired with positions.
 */
using System;
using UnityEngine;
[Serializable]
public class Phase
{
	public string name;
	public Positions[] pos;
}

[Serializable]
public class Positions
{
	public int frame;
	public Vector3 pos;
}
