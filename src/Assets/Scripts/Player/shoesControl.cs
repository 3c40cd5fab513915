/*
 * On Awake, exposes the inspector-set shoes array through the static publicShoes field.
 */
using System;
using UnityEngine;

[Serializable]
public class shoesControl : MonoBehaviour
{
	public ShoesClass[] shoes;
	[NonSerialized]
	public static ShoesClass[] publicShoes;

	public virtual void Awake()
	{
		publicShoes = shoes;
	}
}
