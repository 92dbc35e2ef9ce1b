/*
 * A DataSet row keyed by ID, giving the rewards for one level. Column 1 is the level, and columns
 * 2 to 13 hold four reward slots of three columns each, in the order type, count and type id, so
 * slot 1 uses columns 2 to 4 and slot 4 uses 11 to 13. There is no post-parse step.
 */
using UnityEngine;

public class LevelupRewardData : DataSet
{
    public LevelupRewardData() { }
    [Parse(0, true)]
    public int ID { get; private set; }
    [Parse(1)]
    public int Level { get; private set; }
    [Parse(2)]
    public int RewardType1 { get; private set; }
    [Parse(3)]
    public int count1 { get; private set; }
    [Parse(4)]
    public int TypeID1 { get; private set; }
    [Parse(5)]
    public int RewardType2 { get; private set; }
    [Parse(6)]
    public int count2 { get; private set; }
    [Parse(7)]
    public int TypeID2 { get; private set; }
    [Parse(8)]
    public int RewardType3 { get; private set; }
    [Parse(9)]
    public int count3 { get; private set; }
    [Parse(10)]
    public int TypeID3 { get; private set; }
    [Parse(11)]
    public int RewardType4 { get; private set; }
    [Parse(12)]
    public int count4 { get; private set; }
    [Parse(13)]
    public int TypeID4 { get; private set; }
}
