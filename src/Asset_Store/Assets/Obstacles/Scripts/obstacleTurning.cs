/*
 * Sets the attached OTSprite to onIndex when status is non-zero and to offIndex when it is zero.
 */
using UnityEngine;

[System.Serializable]
public class obstacleTurning : MonoBehaviour {
	public	int	onIndex;
	public	int	offIndex;
	
	public	virtual void  turnOnOff ( int status  ){
		OTSprite	spriteControl;
		spriteControl = gameObject.GetComponent("OTSprite") as OTSprite;
		if (status != 0){
			spriteControl.frameIndex = onIndex;
		}else{
			spriteControl.frameIndex = offIndex;
		}
		
	}
	
	
}
