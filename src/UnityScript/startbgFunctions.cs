using System;

[Serializable]
public class startbgFunctions : UnityEngine.MonoBehaviour
{
	public new virtual void OnBecameInvisible()
	{
		if(((bool)gameControl.gameStarted))
		{
			gameObject.SetActiveRecursively(false);
		}
	}
}
