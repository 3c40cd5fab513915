/*
 * Turns an enemy around when its trigger enters a "helperEnemyHit" collider, and sets forceToMove
 * on the shared enemyFunctions if it is still inside one half a second later. While it overlaps
 * another "EnemyHit" collider and is not higher on y, it moves its sprite depth one step past the
 * other's and sets its own local z from that depth.
 */
using System;
using UnityEngine;

[Serializable]
public class enemyHitFunctions : MonoBehaviour
{
	public enemyFunctions js;

	private float triggerEnterTime;

	public virtual void OnTriggerEnter ( Collider other  ){
		if (other.CompareTag ("helperEnemyHit")) {
			// Flips the sign of direction and sets the yaw to 180 or 0, so facing always matches
			// movement.
			if (js.direction > 0) {
				js.direction = -1;
				Vector3 angles;
				angles = js.myTransform.eulerAngles;
				angles.y = 180;
				js.myTransform.eulerAngles = angles;
			}
			else {
				js.direction = 1;
				Vector3 angles;
				angles = js.myTransform.eulerAngles;
				angles.y = 0;
				js.myTransform.eulerAngles = angles;
			}
			// OnTriggerStay compares against this time to wait 0.5 s before forcing movement.
			triggerEnterTime = Time.time;
		}
		
	}

	public virtual void OnTriggerStay ( Collider other  ){
		if (other.CompareTag ("EnemyHit")) {
			OTAnimatingSprite nextSprite = other.transform.parent.GetComponent ("OTAnimatingSprite") as OTAnimatingSprite;
			if (!(js.myTransform.position.y > other.transform.parent.transform.position.y) && (js.mySprite.depth >= nextSprite.depth)) {
				// For example, if the other depth is 5, this depth becomes 4 and z becomes 5.
				js.mySprite.depth = -1 + nextSprite.depth;
				if (js.myTransform.eulerAngles.y > 90) {
					int newZ;
					Vector3 localPos;
					newZ = 1 + js.mySprite.depth;
					localPos = this.transform.localPosition;
					localPos.z = newZ;
					this.transform.localPosition = localPos;
				}
				else {
					int newZ;
					Vector3 localPos;
					// The absolute value keeps z non-negative: a depth of -3 gives z = 2.
					newZ = Mathf.Abs(1 + js.mySprite.depth);
					localPos = this.transform.localPosition;
					localPos.z = newZ;
					this.transform.localPosition = localPos;
				}
			}
		}
		else if ((other.CompareTag ("helperEnemyHit"))) {
			if (Time.time > triggerEnterTime + 0.5f) {
				js.forceToMove = true;
			}
		}
	}
}
