/*
 * Turns on both particle emitters once delay seconds have passed since Start, then destroys the
 * object one second after that.
 */
using System;
using UnityEngine;
[Serializable]
public class sparkleFunction : MonoBehaviour
{
	public ParticleEmitter emit1;
	public ParticleEmitter emit2;
	public float delay;
	private bool started;
	private float startTime;
	private float endTime;

	public virtual void Start()
	{
		startTime = Time.time + delay;
		endTime = startTime + 1f;
	}

	public virtual void Update()
	{
		if (!started)
		{
			if (!(startTime >= Time.time))
			{
				emit1.emit = true;
				emit2.emit = true;
				started = true;
			}
		}
		if (!(Time.time <= endTime))
		{
			UnityEngine.Object.Destroy(gameObject);
		}
	}
}
