/*
 * Spawns a coin 1.5 units left of the camera at a given or random height. The static Create
 * forwards to the instance stored in Start, so it needs Start to have run first.
 */
using UnityEngine;

[System.Serializable]
public class Coin
{
	public string name;
	public int chance;
	public Coin(string n, int c)
	{
		name = n;
		chance = c;
	}
}

[System.Serializable]
public class coinControl : MonoBehaviour {
public float	coinMaxHeight = 2.3f;
public float	coinMinHeight = 0.65f;
public Coin[]	Coins;

public Transform layer;
public Transform mainCamera;
private GameObject	coin;
private int	rand;
private int r;
 private int limit;
 private int i;
 
 private float startTime;
 
 	public static coinControl Instance;
	
	public virtual void Start()
	{
		Instance = this;
	}
	
	public virtual void myCreate(float posY, int itemId, float timeShift)
	{
		// A posY of 0 means pick a random height between coinMinHeight and coinMaxHeight.
		if(posY == 0)
			posY = Random.Range(coinMinHeight, coinMaxHeight);
		 // Equals (4 - posY) * 0.25 plus the shift, so posY 2 gives 0.5 + timeShift and lower
		 // coins get larger values.
		 startTime = (4 - posY) / 0.4f * 0.1f + timeShift;
		coin = OT.CreateObject("Coin");
		coin.transform.parent = layer;
		coin.GetComponent<coinFunction>().Initialize(this.mainCamera.position.x - 1.5f, posY, startTime);
	}
	
	public static void Create(float posY, int itemId, float timeShift)
	{
		Instance.myCreate(posY, itemId, timeShift);
	}
		
}
