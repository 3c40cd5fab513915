/*
 * Flips a coin about its X axis in timed bursts while its parent coinGroup is moving, and hides it
 * when the player touches it. Start derives the angle and duration of each step from rotFrame and
 * rotTime. Update then advances the rotation against Time.time deadlines. When the group stops,
 * the started flag is cleared and the coin is shown and made collidable again.
 */
using UnityEngine;

[System.Serializable]
public class coinFunction1 : MonoBehaviour {
	
	public int waitTime;
	public float startAnimTime;
	
	Transform myTransform;
	
	bool animStarted = false;
	
	coinGroup parentJs;
	
	int rotFrame = 4;
	float rotTime = 0.5f;
	
	float rotX;
	
	int rotTimes = 6;
	int rotAngle = 30;
	float rotFrameDur;
	
	float lastAnimTime;
	
	float startTime;
	
	AudioClip coinHit;
	
	public void Start()
	{
		parentJs = (coinGroup) transform.parent.GetComponent(typeof(coinGroup));
		
		myTransform = transform;
		rotX = myTransform.eulerAngles.x;
		
		rotTimes = rotFrame;
		
		// With rotFrame 4, each step is 180 / 4 = 45 degrees and lasts 0.5 / 4 = 0.125 seconds, so
		// one burst turns the coin half around.
		rotAngle = 180 / rotTimes;
		rotFrameDur = rotTime / rotTimes;
	}
	
	public void Update()
	{
		if(!animStarted && parentJs.canMove)
		{
			animStarted = true;
			// The first burst waits startAnimTime seconds after the group starts moving.
			lastAnimTime = Time.time + startAnimTime;
		}else if(!parentJs.canMove)
		{
			animStarted = false;
			renderer.enabled = true;
			collider.enabled = true;
		}else if(Time.time > lastAnimTime)
		{
			rotX -= rotAngle;
			myTransform.eulerAngles = new Vector3(rotX, 0, 0);
			
			rotTimes--;
			if(rotTimes != 0)
			{
				lastAnimTime = Time.time + rotFrameDur;
			}else
			{
				rotTimes = rotFrame;
				// After the last step the counter refills, and the next burst waits waitTime
				// seconds.
				lastAnimTime = Time.time + waitTime;
			}
		}
	}
	
	public void OnTriggerEnter(Collider collision)
	{
		if(collision.gameObject.tag == "Player")
		{
			gameObject.renderer.enabled = false;
			gameObject.collider.enabled = false;
		}
	}
	
	public void Rotating()
	{
		rotX -= rotAngle;
		myTransform.eulerAngles = new Vector3(rotX, 0, 0);
			
		rotTimes--;
		if(rotTimes != 0)
		{
			Invoke("Rotating", rotFrameDur);
		}else
		{
			rotTimes = rotFrame;
			if(parentJs.canMove)
				Invoke("Rotating", waitTime);
		}
	}
}
