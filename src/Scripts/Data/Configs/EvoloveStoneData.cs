/*
 * A DataSet row keyed by CardID. PostParse rebuilds MaterialList from column 1, while columns 2,
 * 3, 5 and 6 come from Parse attributes.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class EvoloveStoneData : DataSet
{
    public List<int[]> MaterialList = new List<int[]>();

    public EvoloveStoneData() { }

    [Parse(0, true)]
    public int CardID { get; private set; }
    [Parse(2)]
    public int COST { get; private set; }
    [Parse(3)]
    public int NextEvolveID { get; private set; }
    [Parse(5)]
    public int NeedLevel { get; private set; }
    [Parse(6)]
    public int Evolveornot { get; private set; }

    protected override void PostParse(string[] _itemInfoList)
    {
        MaterialList.Clear();
        // Column 1 holds '|'-separated id+count pairs, so "7+3|8+1" yields [7,3] and [8,1]; a
        // piece without '+' is skipped.
        var temp = _itemInfoList[1].Split(new char[] { '|' });
        for (int i = 0; i < temp.Length; i++)
        {
            var data = temp[i].Split(new char[] { '+' });
            if (data.Length >= 2)
            {
                int[] addItem = new int[2];
                addItem[0] = int.Parse(data[0]);
                addItem[1] = int.Parse(data[1]);
                MaterialList.Add(addItem);
            }
            else
            {
            }
        }
    }
}
