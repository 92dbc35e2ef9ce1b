/*
 * A DataSet row keyed by Id, with a Minute value in column 1 and four reward slots of three
 * columns each: type, count and item id. The slots occupy columns 2 to 4, 5 to 7, 8 to 10 and 11
 * to 13, and there is no post-parse step.
 */
using UnityEngine;

public class OnLineRewardData : DataSet
{
    public OnLineRewardData() { }
    [Parse(0, true)]
    public int Id { get; private set; }
    [Parse(1)]
    public int Minute { get; private set; }
    [Parse(2)]
    public int RewardType1 { get; private set; }
    [Parse(3)]
    public int Count1 { get; private set; }
    [Parse(4)]
    public int ItemID1 { get; private set; }
    [Parse(5)]
    public int RewardType2 { get; private set; }
    [Parse(6)]
    public int Count2 { get; private set; }
    [Parse(7)]
    public int ItemID2 { get; private set; }
    [Parse(8)]
    public int RewardType3 { get; private set; }
    [Parse(9)]
    public int Count3 { get; private set; }
    [Parse(10)]
    public int ItemID3 { get; private set; }
    [Parse(11)]
    public int RewardType4 { get; private set; }
    [Parse(12)]
    public int Count4 { get; private set; }
    [Parse(13)]
    public int ItemID4 { get; private set; }
}
