/*
 * Forwards three requests as broadcast messages, so matching methods on this object or its
 * children run.
 */
using UnityEngine;

[System.Serializable]
public class loopAnimHelperFunction : MonoBehaviour {

	public void requestStartLoopAnimDown() {
		this.gameObject.BroadcastMessage("StartLoopAnimDown");
	}
	
	public void requestStartLoopAnimUp() {
		this.gameObject.BroadcastMessage("StartLoopAnimUp");
	}
	
	public void requestTurnOff() {
		this.gameObject.BroadcastMessage("turnOff");
	}
}
