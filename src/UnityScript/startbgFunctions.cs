/*
 * Once the game has started, deactivates this object when it leaves view.
 */
using System;

[Serializable]
public class startbgFunctions : UnityEngine.MonoBehaviour
{
	public new virtual void OnBecameInvisible()
	{
		if(gameControl.gameStarted)
		{
			gameObject.SetActiveRecursively(false);
		}
	}
}
