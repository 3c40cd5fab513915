/*
 * Keeps the assigned BoxCollider's centre pinned at the local origin, resetting it on enable, on
 * start and in any frame where it has drifted.
 */
using UnityEngine;

public class alignCollider : MonoBehaviour {
	public BoxCollider coll;
	public virtual void OnEnable (){
		coll.center = Vector3.zero;
	}
	public virtual void Start (){
		coll.center = Vector3.zero;
	}
	public virtual void Update (){
		if(coll.center.magnitude != 0) coll.center = Vector3.zero;
	}
}
