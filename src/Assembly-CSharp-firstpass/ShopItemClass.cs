/*
 * Serializable shop entry; the price is a string, while value is an integer.
 */
using System;
using UnityEngine;

[Serializable]
public class ShopItemClass
{
    public string Name;
    public string type;
    public int value;
    public string icon;
    public string appstoreId;
    public string price;
}
