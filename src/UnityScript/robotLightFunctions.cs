/*
 * Blinks the renderer. It stays hidden for a delay taken from times, is shown for activeTime, then
 * hides again. Starting from OnEnable, the hidden delays run times[0], times[1], times[0], and so
 * on.
 */
using System;

[Serializable]
public class robotLightFunctions : UnityEngine.MonoBehaviour
{
	public robotLightFunctions()
	{
		times = new float[2];
		activeTime = 1;
		actTime = 1;
	}
	
	public new virtual void OnEnable()
	{
		renderer.enabled = false;
		nextModifyTime = (UnityEngine.Time.time + times[0]);
		actTime = 1;
	}
	
	public new virtual void Update()
	{
		if(!((UnityEngine.Time.time <= nextModifyTime)))
		{
			if(!(renderer.enabled))
			{
				renderer.enabled = true;
				nextModifyTime = (UnityEngine.Time.time + activeTime);
			}
			else
			{
				renderer.enabled = false;
				nextModifyTime = (UnityEngine.Time.time + times[actTime]);
				actTime++;
				// Keeps the index inside the two entries that the constructor allocates for times.
				if(actTime >= 2)
				{
					actTime = 0;
				}
			}
		}
	}
	
	public float[] times;
	
	public float activeTime;
	
	private int actTime;
	
	private float nextModifyTime;
}
