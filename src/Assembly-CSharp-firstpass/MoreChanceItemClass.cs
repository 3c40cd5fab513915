/*
 * Serializable shop record with a name, a pack flag, a shop id, a price and an integer purchased
 * field.
 */
using System;

[Serializable]
public class MoreChanceItemClass
{
    public string name;
    public bool pack;
    public string shopId;
    public int price;
    public int purchased;

    /// <summary>
    /// This is an ordinary virtual method, not a constructor, so the fields keep their defaults
    /// until it is called.
    /// </summary>
    public virtual void OutfitItemClass(string n, bool pa, string si, int p, int pur)
    {
        this.name = n;
        this.pack = pa;
        this.shopId = si;
        this.price = p;
        this.purchased = pur;
    }
}
