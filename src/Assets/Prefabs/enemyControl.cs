/*
 * Spawns an enemy and its shadow through OT on one of three depth layers and hands both to
 * enemyFunctions.Initialize. It chooses the enemy id, a Y within minYPos..maxYPos, an X 1.5 units
 * left of the camera, a random facing, and either a standing or a random walking speed. Start
 * publishes the component as Instance for the static Create.
 */
using UnityEngine;

[System.Serializable]
public class enemyControl : MonoBehaviour {
	
	public int enemysNum;
	
	public int[] maxSpeed;
	
	public float maxYPos = 0.65f;
	public float minYPos = 0.5f;
	
	public Transform layer;
	public Transform layer2;
	public Transform layer3;
	
	public Transform mainCamera;
	
	GameObject enemy;
	GameObject Shadow;
	
	int rand;
	
	float posY;
	float posX;
	
	int direction;
	int moving;
	
	[System.NonSerialized]
	public static enemyControl Instance;
	
	public virtual void Start ()
	{
		Instance = this;
	}
	
	public virtual void myCreate (int enemyId, float speed, int layerId)
	{
		posY = Random.Range(minYPos, maxYPos);
		posX = mainCamera.position.x - 1.5f;
		
		// enemyId is 1-based like the prefab name: 0 picks a random index below enemysNum, and n
		// yields "Enemy" + n.
		if(enemyId != 0)
			rand = enemyId - 1;
		else	
			rand = Random.Range(0, enemysNum);
			
		enemy = OT.CreateObject("Enemy" + (rand+1));
		Shadow = OT.CreateObject("Shadow");
		
		if(layerId == 1)
		{
			enemy.transform.parent = layer;
			Shadow.transform.parent = layer;
			Shadow.transform.localScale = new Vector3(0.4117647f, 0.05882353f, 1);
		}else if(layerId == 2)
		{
			enemy.transform.parent = layer2;
			Shadow.transform.parent = layer2;
			Shadow.transform.localScale = new Vector3(0.30882353f, 0.04411765f, 1);
			// Deeper layers shrink the shadow, raise Y and offset X by how far the layer sits from
			// x 7.5.
			posX -= layer2.position.x - 7.5f;
			posY += 0.68f;
		}if(layerId == 3)
		{
			enemy.transform.parent = layer3;
			Shadow.transform.parent = layer3;
			Shadow.transform.localScale = new Vector3(0.20588236f, 0.029411765f, 1);
			posX -= layer3.position.x - 7.5f;
			posY += 0.95f;
		}
		
		// The incoming speed is replaced. Half the time it becomes 0.2, which enemyFunctions
		// treats as standing. Otherwise it is an integer from 3 up to below maxSpeed[difficulty],
		// divided by 10; for example, a limit of 8 gives 0.3 to 0.7.
		moving = Random.Range(0,2);
		if(moving == 0)
			speed = 0.2f;
		else
			speed = Random.Range(3, maxSpeed[gameControl.gameModes[0].getDifficult()]) / 10f;
			
		// Maps 0 to -1 and 1 to +1 for the facing.
		direction = Random.Range(0, 2);
		if(direction == 0)
			direction = -1;
		else
			direction = 1;
		
		((enemyFunctions)enemy.GetComponent(typeof(enemyFunctions))).Initialize(posX, posY, speed, direction, Shadow, layerId);
	}

	public static void Create (int enemyId, float speed, int layerId)
	{
		Instance.myCreate(enemyId, speed, layerId);
	}
}
