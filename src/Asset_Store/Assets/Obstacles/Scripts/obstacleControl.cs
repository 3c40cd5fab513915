/*
 * Spawns ground, ceiling and generic obstacle sprites 1.5 units left of the camera and parents
 * them under a layer transform. The static Create methods forward to the one Instance set in
 * Start, so nothing can be spawned before Start has run. An item id of 0 picks a random id from
 * the inspector arrays. Ground ids 9, 10, 11 and ceiling ids 6, 7, 8 form multi-piece loop
 * sequences. The opening piece raises a loop flag and stores where the next piece goes, the middle
 * and closing pieces are placed from that stored position, and the closing piece clears the flag.
 */
using UnityEngine;

[System.Serializable]
public class obstacleControl : MonoBehaviour {
	public int obstaclesNum;
	public int[] obstaclesUp;
	public int[] obstaclesDown;
	
	public Transform layer;
	public Transform mainCamera;
	static public	obstacleControl	Instance;
	
	GameObject obstacle;
	float posX;
	bool groundLoop = false;
	float prevGroundLoopPos = 0;
	bool ceilLoop = false;
	float prevCeilLoopPos = 0;

	
	public virtual void  Start (){
		Instance	= this;
		
	}
	
	public	virtual void  myCreateObstacle (){
		obstacle = OT.CreateObject("Obstacle1");
		obstacle.transform.parent = layer;
		
		obstacle.GetComponent<obstacleFunctions2>().Initialize(mainCamera.position.x - 1.5f);
	}
	
	public	static void  CreateObstacle (){
		Instance.myCreateObstacle();
	}
	
	
	/**********************************/
	
	public	virtual void  myCreateObstacleDown ( int itemId  ){
		if (itemId==0){
			itemId = obstaclesDown[Random.Range(0,obstaclesDown.Length)];
		}
		obstacle = OT.CreateObject("ObstacleDown" + itemId);
		
		obstacle.transform.parent = layer;
		
		posX = mainCamera.position.x  - 1.5f;
		
		if (itemId==9){
			groundLoop = true;
			obstacle.GetComponent<obstacleFunctionsLoop>().Initialize(posX, true);
		}else if (groundLoop && (itemId==10 || itemId==11)){
			if (itemId==10) posX = prevGroundLoopPos+0.075f;
			else if (itemId==11) posX = prevGroundLoopPos+0.185f;
			obstacle.GetComponent<obstacleFunctionsLoop>().Initialize(posX, false);
		}else{
			obstacle.GetComponent<obstacleFunctions>().Initialize(posX);
		}
		
		// Example: a 9 at posX 3.0 stores 3.275, a following 10 lands at 3.35 and stores 3.425,
		// and an 11 then lands at 3.61.
		if (itemId==9) prevGroundLoopPos = posX+0.275f;
		else if (itemId==10) prevGroundLoopPos = posX+0.075f;
		else if (itemId==11) groundLoop = false;
	}
	
	public	static void  CreateObstacleDown ( int itemId  ){
		
			Instance.myCreateObstacleDown(itemId);
	}
	
	
	//////
	
	public	virtual void  myCreateObstacleUp ( int itemId  ){
		if (itemId==0){
			itemId = obstaclesUp[Random.Range(0,obstaclesUp.Length)];
		}
		obstacle = OT.CreateObject("ObstacleUp" + itemId);
		
		obstacle.transform.parent = layer;
		
		posX = mainCamera.position.x  - 1.5f;
		
		if (itemId==6){
			ceilLoop = true;
			obstacle.GetComponent<obstacleFunctionsLoop>().Initialize(posX, true);
		}else if (ceilLoop && (itemId==7 || itemId==8)){
			if (itemId==7) posX = prevCeilLoopPos+0.075f;
			else if (itemId==8) posX = prevCeilLoopPos+0.14f;
			obstacle.GetComponent<obstacleFunctionsLoop>().Initialize(posX, false);
		}else{
			obstacle.GetComponent<obstacleFunctions>().Initialize(posX);
		}
		
		// The ceiling offsets differ from the ground ones: 0.27 after a 6, 0.075 after a 7 and
		// 0.14 before an 8.
		if (itemId==6) prevCeilLoopPos = posX+0.27f;
		else if (itemId==7) prevCeilLoopPos = posX+0.075f;
		else if (itemId==8) ceilLoop = false;
	}
	
	public	static void  CreateObstacleUp ( int itemId  ){
			Instance.myCreateObstacleUp(itemId);
	}
	
	//////
		
	
	
	
}
