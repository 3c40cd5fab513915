/*
 * Moves this object at start to an X set by half the camera's right extent, keeping Y and Z.
 */
using UnityEngine;

public class scrollbarHelper : MonoBehaviour {
	
	// Use this for initialization
	public void Start () {
		float cameraX = -20 + gameControl.cameraRight/2 - 0.1250f;
		transform.position = new Vector3(cameraX,transform.position.y,transform.position.z);
	}
	
}
