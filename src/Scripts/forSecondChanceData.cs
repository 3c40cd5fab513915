/*
 * Holds a player position together with a game speed value.
 */
using UnityEngine;

[System.Serializable]
class forSecondChanceData{
	public	Vector3	playerPosition;
	public	float	gameSpeed;
	public	forSecondChanceData (Vector3 v, float s){
		playerPosition = v;
		gameSpeed = s;
	}
}
