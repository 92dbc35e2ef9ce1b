/*
 * A DataSet row type whose seven columns are read straight into properties: an id key in column 0,
 * then day, reward type, count, type id, level and name.
 */
using System;
using UnityEngine;

public class DayRewardAccumulateData : DataSet
{
    public DayRewardAccumulateData() { }

    [Parse(0, true)]
    public int ID { get; private set; }
    [Parse(1)]
    public int Day { get; private set; }
    [Parse(2)]
    public int RewardType { get; private set; }//奖品类型 
    [Parse(3)]
    public int Count { get; private set; }//数量(金币和钻石无需填写)
    [Parse(4)]
    public int TypeID { get; private set; }
    [Parse(5)]
    public int Level { get; private set; }
    [Parse(6)]
    public String Name { get; private set; }

}
