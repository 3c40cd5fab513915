/*
 * Adds Value to gameControl.xp each time a Player-tagged collider enters this trigger.
 */
using UnityEngine;

[System.Serializable]
public class itemHitFunction : MonoBehaviour {
	public int Value;
	public OTSprite sprite;
	
	public void OnTriggerEnter(Collider collision) {
		if (collision.CompareTag("Player")) {
			gameControl.xp += Value;
		}
	}
}
