/*
 * Maps an id key in column 0 to a Name string.
 */
using System;
using UnityEngine;

public class LeaderboardData : DataSet
{
    public LeaderboardData() { }
    [Parse(0, true)]
    public int ID { get; private set; }
    [Parse(1)]
    public String Name { get; private set; }
}
