/*
 * Hides this object and its children whenever it is enabled while the player's hit multiplier is
 * below 2.
 */
using UnityEngine;

public class hitMultiFunction : MonoBehaviour {
	public virtual void OnEnable (){
		if(playerControl.publicHitMulti < 2)
			gameObject.SetActiveRecursively(false);
	}
}
