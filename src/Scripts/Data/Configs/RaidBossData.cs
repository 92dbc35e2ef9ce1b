/*
 * A DataSet row keyed by CardId whose DropItemList is built from column 22 in PostParse.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class RaidBossData : DataSet
{
    public RaidBossData() { }
    [Parse(0, true)]
    public int CardId { get; private set; }
    [Parse(1)]
    public string CardName { get; private set; }

    [Parse(-1)]
    public List<int> DropItemList { get; private set; }

    protected override void PostParse(string[] _itemInfoList)
    {
        ParseDropItemList(_itemInfoList[22]);
    }

    private void ParseDropItemList(string sText)
    {
        if (DropItemList == null)
        {
            DropItemList = new List<int>();
        }
        DropItemList.Clear();
        int count = 0;
        if (sText.Length > 0)
        {
            // Column 22 is a '='-separated list, and only the part before the first '+' of each
            // piece is kept, so "101+5=102+3" gives [101, 102]. An empty column leaves the list
            // empty.
            string[] temp1 = sText.Split(new char[] { '=' });
            for (int i = 0, length = temp1.Length; i < length; ++i)
            {
                string[] temp2 = temp1[i].Split(new char[] { '+' });
                DropItemList.Add(int.Parse(temp2[0]));
                ++count;
            }
        }
    }
}
