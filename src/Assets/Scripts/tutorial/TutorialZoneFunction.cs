/*
 * Shows tutorial hint id when an EnemyHit or helperDeath tagged collider enters this trigger.
 */
using UnityEngine;

public class TutorialZoneFunction : MonoBehaviour {
	public int id;	
	public virtual void OnTriggerEnter(Collider collision){
		if(collision.CompareTag("EnemyHit") || collision.CompareTag("helperDeath"))
			TutorialControl.ShowHint(id);
	}
}
