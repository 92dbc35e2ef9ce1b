using System.Collections.Generic;
using UnityEngine;

public class UseItemData : DataSet
{
    public UseItemData() { }

    [Parse(0, true)]
    public int Id { get; private set; }
    [Parse(1)]
    public string Name { get; private set; }
    [Parse(2)]
    public string BundleName { get; private set; }
    /// <summary>
    /// 1 card, 16 card fragment, 12 equipment, 13 equipment fragment, 22 exp item
    /// </summary>
    [Parse(3)]
    public int ItemType { get; private set; }
    /// <summary>
    /// exp given by an exp item
    /// </summary>
    [Parse(4)]
    public int IntParam { get; private set; }
    [Parse(5)]
    public int Price { get; private set; }
    /// <summary>
    /// the card or equipment a fragment makes
    /// </summary>
    [Parse(6)]
    public int MergeId { get; private set; }
    [Parse(7)]
    public string Introduction { get; private set; }
    /// <summary>
    /// attribute (1 HP, 2 ATK, 3 DEF, 4 MATK, 5 MDEF) -> value, filled from DevilFruit.basic
    /// </summary>
    [Parse(-1)]
    public Dictionary<int, int> Attributes { get; private set; }

    protected override void PostParse(string[] _itemInfoList)
    {
        Attributes = new Dictionary<int, int>();
    }

    public override string ToString()
    {
        return "Id: " + Id.ToString() + " Name " + Name;
    }
}
