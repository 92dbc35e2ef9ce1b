/*
 * A shop type row: its Id, whether it refreshes, and the cost count of a refresh.
 */
using UnityEngine;

public class ShopTypeData : DataSet
{
    public ShopTypeData() { }

    [Parse(0, true)]
    public int Id { get; private set; }
    [Parse(1)]
    public int IsRefresh { get; private set; }
    [Parse(2)]
    public int RefreshCostCount { get; private set; }
}
