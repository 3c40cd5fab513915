/*
 * Serializable outfit record with a name, type, id, shop id, price, purchased flag, description
 * and level requirement.
 */
using System;

[Serializable]
public class OutfitItemClass
{
    public string name;
    public string type;
    public int id;
    public string shopId;
    public int price;
    public bool purchased;
    public string description;
    public int levelreq;

    /// <summary>
    /// Sets every field from its arguments except shopId, which keeps its default.
    /// </summary>
    public OutfitItemClass(string n, string t, int i, int p, bool pur, string desc, int lvl)
    {
        this.name = n;
        this.type = t;
        this.id = i;
        this.price = p;
        this.purchased = pur;
        this.description = desc;
        this.levelreq = lvl;
    }
}
