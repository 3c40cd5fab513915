/*
 * Flickers the light by sampling Perlin noise along time and mapping it between min and max
 * intensity; random, set by Main, picks the noise row.
 */
using System;
using UnityEngine;
[Serializable][RequireComponent(typeof(Light))]
public class firelightControl : MonoBehaviour
{
	public float minIntensity = 0.25f;
	public float maxIntensity = 0.5f;
	private float random;

	public virtual void Update()
	{
		light.intensity = Mathf.Lerp(minIntensity, maxIntensity, Mathf.PerlinNoise(random, Time.time));
	}

	public virtual void Main()
	{
		random = UnityEngine.Random.Range(0f, 65535f);
	}
}
