/*
 * Holds a name with an angle; Unity serializes both public fields.
 */
using UnityEngine;

[System.Serializable]
public class prize {
	public string name;
	public float angle;
	}
