 /*
  * Scrolls a transform sideways at the shared game speed times its own factor. The first
  * LateUpdate snaps x to 7.5, and later ones move it only while gameControl.Speed is nonzero.
  */
 using UnityEngine;
 
 [System.Serializable]
 public class bgFunctions2 : MonoBehaviour
 {
	 public float mySpeed = 1;
	 public Transform myTransform;
	 public bool initialize = true;
	 public float actTime;
	 public float prevTime;
	 public float actSpeed;
	 
	 public virtual void LateUpdate()
	 {
	 	if(initialize)
	 	{
		 	Vector3 startPos = myTransform.position;
		 	startPos.x = 7.5f;
		 	myTransform.position = startPos;
		 	
		 	initialize = false;
	 	}
		 if(gameControl.Speed != 0)
		 {
		 	Vector3 pos = myTransform.position;
		 	pos.x += Time.smoothDeltaTime* gameControl.Speed * mySpeed;
		 	myTransform.position = pos;
		 }
	 }
 }
