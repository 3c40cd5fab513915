/*
 * Enables this button's collider and fades it to opaque white when PlayerStat's sum game value is
 * non-zero. Otherwise it disables the collider and fades the button to half grey over 0.5 seconds.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class StatsResetFunctions : MonoBehaviour
{
	public virtual void Start()
	{
	}

	public virtual void Update()
	{
	}

	public virtual void Checking()
	{
		int gameCount = UnityBuiltins.parseInt(PlayerStat.getValue("sum", "game"));
		if (gameCount != 0)
		{
			this.collider.enabled = true;
			TweenColor.Begin(this.gameObject, 0.5f, new Color(1f, 1f, 1f, 1f));
		}
		else
		{
			this.collider.enabled = false;
			TweenColor.Begin(this.gameObject, 0.5f, new Color(0.5f, 0.5f, 0.5f, 0.5f));
		}
	}

	public virtual void Main()
	{
	}
}
