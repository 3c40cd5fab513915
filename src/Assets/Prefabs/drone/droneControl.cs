/*
 * Spawns drones listed in Drones by name through OT and hands each one to
 * droneFunctions.Initialize. Drone holds a name and a chance, both filled by PowerUp. Start
 * publishes the component as Instance, which the static Create forwards to.
 */
using UnityEngine;

[System.Serializable]
public class Drone
{
	public string name;
	public int chance;
	
	public virtual void PowerUp(string n, int c)
	{
		name = n;
		chance = c;
	}
}

[System.Serializable]
public class droneControl : MonoBehaviour {
	
	public Transform layer;
	
	public float maxHeight = 2.2f;
	public float minHeight = 0.75f;
	
	public Drone[] Drones;
	
	public Transform mainCamera;
	
	GameObject drone;
	
	int rand;
	
	[System.NonSerialized]
	public static droneControl Instance;
	
	public virtual void Start ()
	{
		Instance = this;
	}
	
	public virtual void myCreate (float posY, int droneId, float posYdif)
	{
		// droneId is 1-based: 0 picks a random index, and any other value n selects Drones[n - 1].
		if(droneId != 0)
			rand = droneId - 1;
		else	
			rand = Random.Range(0, Drones.Length);
			
		// A posY of exactly 0 means a random height between minHeight and maxHeight.
		if(posY == 0)
			posY = Random.Range(minHeight, maxHeight);
		
		drone = OT.CreateObject(Drones[rand].name);
		
		drone.transform.parent = layer;
		// The transform is first placed at x 9.5. Initialize then moves the sprite to 1.5 units
		// left of the camera's X.
		drone.transform.position = new Vector3(9.5f, posY, 0);
		
		((droneFunctions)drone.GetComponent(typeof(droneFunctions))).Initialize(mainCamera.position.x - 1.5f, posY, posYdif);
	}

	public static void Create (float posY, int itemId, float posYdif)
	{
		Instance.myCreate(posY, itemId, posYdif);
	}
}
