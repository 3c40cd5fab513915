/*
 * Holds a named pair of float bounds set by its constructor.
 */
using System;

[Serializable]
public class minMax
{
	public string name;
	public float min;
	public float max;

	public minMax ( string n , float mi , float ma ){
		this.name = n;
		this.min = mi;
		this.max = ma;
	}
}
