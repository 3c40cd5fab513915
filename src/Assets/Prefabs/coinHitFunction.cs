/*
 * When a Player-tagged collider enters the trigger, adds Value to gameControl.coins (doubled while
 * gameControl.doubleCoin is on) and sets gameControl.objectCreated.
 */
using UnityEngine;

[System.Serializable]
public class coinHitFunction : MonoBehaviour {

	public int Value;
	public OTSprite sprite;
	
	public virtual void OnTriggerEnter(Collider collision)
	{
		if(collision.CompareTag("Player"))
		{
			gameControl.objectCreated = true;
			if(gameControl.doubleCoin)
				gameControl.coins += Value * 2;
			else
				gameControl.coins += Value;
		}
	}
}
