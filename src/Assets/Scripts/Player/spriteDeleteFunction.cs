/*
 * When a collider on layer 18 leaves this trigger, asks go to run DeleteObject(true), if any
 * handler exists.
 */
using System;
using UnityEngine;
[Serializable]
public class spriteDeleteFunction : MonoBehaviour
{
	public GameObject go;

	public virtual void OnTriggerExit(Collider collision)
	{
		if (collision.gameObject.layer == 18)
		{
			go.SendMessage("DeleteObject", true, SendMessageOptions.DontRequireReceiver);
		}
	}
}
