/*
 * A DataSet row keyed by ID. PostParse fills Specifictime from column 2 and TimeShow from column
 * 7, and columns 4 and 6 are not read.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


public class MapswitchData : DataSet
{
    public MapswitchData() { }
    [Parse(0, true)]
    public int ID{ get; private set; }
    [Parse(1)]
    public int Timetype{ get; private set; }
    [Parse(-1)]
    public List<int> Specifictime{ get; private set; }
    [Parse(3)]
    public int Refreshnum{ get; private set; }
    [Parse(5)]
    public int AttackTime { get; private set; }
    [Parse(-1)]
    public int TimeShow { get; private set; }
    protected override void PostParse(string[] _itemInfoList)
    {
        Specifictime = new List<int>();
        // Column 2 is a '+'-separated int list, so "8+12+20" gives [8,12,20]; an empty column
        // makes int.Parse throw.
        var temp = _itemInfoList[2].Split(new char[] { '+' });
        for (int i = 0; i < temp.Length; ++i)
        {
            Specifictime.Add(int.Parse(temp[i]));
        }

        TimeShow = int.Parse(_itemInfoList[7]);
    }

}
