/*
 * An event shop goods row: the item and count, the money type with original and current price, and
 * a buy count, read from columns 0 to 6.
 */
using UnityEngine;

public class ShopEventData : DataSet
{
    public ShopEventData() { }

    [Parse(0, true)]
    public int Id { get; private set; }
    [Parse(1)]
    public int ItemID { get; private set; }
    [Parse(2)]
    public int Count { get; private set; }
    [Parse(3)]
    public int MoneyType { get; private set; }
    [Parse(4)]
    public int OrigPrice { get; private set; }
    [Parse(5)]
    public int Money { get; private set; }
    [Parse(6)]
    public int BuyCount { get; private set; }
}
