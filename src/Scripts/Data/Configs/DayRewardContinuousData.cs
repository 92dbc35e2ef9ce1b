/*
 * A DataSet row type keyed by the day in column 0, with ten columns read directly into properties:
 * two of them, columns 6 and 7, are text and column 9 is a month. It has no post-parse step.
 */
using System;
using UnityEngine;

public class DayRewardContinuousData : DataSet
{
    public DayRewardContinuousData() { }

    [Parse(0, true)]
    public int Day { get; private set; }
    [Parse(1)]
    public int Coin { get; private set; }
    [Parse(2)]
    public int Gold { get; private set; }
    [Parse(3)]
    public int Crystal { get; private set; }
    [Parse(4)]
    public int FriendPoint { get; private set; }
    [Parse(5)]
    public int Gift { get; private set; }
    [Parse(6)]
    public String Item { get; private set; }
    [Parse(7)]
    public String Name { get; private set; }
    [Parse(8)]
    public int VipDouble { get; private set; }
    [Parse(9)]
    public int Month { get; private set; }
}
