/*
 * Holds one daily mission row, with each property read from the column its Parse attribute names:
 * column 0 is the key, then a description and a level range in columns 2 and 3. Columns 4 through
 * 11 hold four id and amount pairs, and there is no post-parse step.
 */
using System;
using UnityEngine;

public class DayMissionData : DataSet
{
    public DayMissionData() { }
    [Parse(0, true)]
    public int ID { get; private set; }
    [Parse(1)]
    public String Description { get; private set; }
    [Parse(2)]
    public int MinLevel { get; private set; }
    [Parse(3)]
    public int MaxLevel { get; private set; }
    [Parse(4)]
    public int CoinID { get; private set; }
    [Parse(5)]
    public int CoinNum { get; private set; }
    [Parse(6)]
    public int GoldID { get; private set; }
    [Parse(7)]
    public int GoldNum { get; private set; }
    [Parse(8)]
    public int ExpID { get; private set; }
    [Parse(9)]
    public int ExpNum { get; private set; }
    [Parse(10)]
    public int PropId { get; private set; }
    [Parse(11)]
    public int PropNum { get; private set; }
}
