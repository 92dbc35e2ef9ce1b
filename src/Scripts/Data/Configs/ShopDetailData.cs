/*
 * A shop goods entry. It holds the item and count sold, its cost and buy count, an optional
 * discount with its own cost and buy count, and buy and unlock conditions, each read from the
 * column its Parse attribute names.
 */
using UnityEngine;

public class ShopDetailData : DataSet
{
    public ShopDetailData() { }

    [Parse(0, true)]
    public int Id { get; private set; }
    /// <summary>
    /// Column 1 is not read; the goods start at column 2.
    /// </summary>
    [Parse(2)]
    public int GoodsId { get; private set; }
    [Parse(3)]
    public int GoodsCount { get; private set; }
    [Parse(4)]
    public int CostGoodsId { get; private set; }
    [Parse(5)]
    public int CostCount { get; private set; }
    [Parse(6)]
    public int BuyCount { get; private set; }
    /// <summary>
    /// 0 none, 1 percent of the price, 2 a fixed discount price
    /// </summary>
    [Parse(7)]
    public int DiscountTpye { get; private set; }
    [Parse(8)]
    public float DiscountR { get; private set; }
    [Parse(9)]
    public int DiscountCostId { get; private set; }
    [Parse(10)]
    public int DiscountCostCount { get; private set; }
    [Parse(11)]
    public int DiscountBuyCount { get; private set; }
    [Parse(12)]
    public int CanBuyType { get; private set; }
    [Parse(13)]
    public int CanBuyPara { get; private set; }
    /// <summary>
    /// 1 VIP level, else guild level
    /// </summary>
    [Parse(14)]
    public int UnlockType { get; private set; }
    [Parse(15)]
    public int UnlockPara { get; private set; }
}
