/*
 * A row pairing an Id with a VIP level.
 */
using UnityEngine;

public class ShopHomeData : DataSet
{
    public ShopHomeData() { }

    [Parse(0, true)]
    public int Id { get; private set; }
    [Parse(1)]
    public int VipLevel { get; private set; }
}
