/*
 * Resets the given transform's local rotation to zero in any frame where it is not already zero.
 */
using UnityEngine;

public class godmodeHelper : MonoBehaviour {
	public Transform myTransform;
	public virtual void Start (){
	}
	public virtual void Update (){
		if(myTransform.localEulerAngles != Vector3.zero)
			myTransform.localEulerAngles = Vector3.zero;
	}
}
