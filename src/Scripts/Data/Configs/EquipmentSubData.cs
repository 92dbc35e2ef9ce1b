/*
 * A DataSet row for equipment keyed by ID, where scalar columns come from Parse attributes.
 * PostParse then turns column 4 into evolve materials and column 9 into numbered upgrade material
 * groups. Column 4 is used only when Evolveornot, read from column 8, is 0.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class EquipmentSubData : DataSet
{
    public EquipmentSubData() { }

    [Parse(0, true)]
    public int ID { get; private set; }

    [Parse(1)]
    public int Rarity { get; private set; }
    [Parse(2)]
    public int Evolve { get; private set; }
    [Parse(3)]
    public int Nextevolve { get; private set; }
    [Parse(5)]
    public int EvolveMoney { get; private set; }
    [Parse(6)]
    public int LevelupMoney { get; private set; }

    [Parse(7)]
    public int EvolveLimitLevel { get; private set; }
    [Parse(8)]
    public int Evolveornot { get; private set; }

    [Parse(-1)]
    public Dictionary<int, int> EvolveMaterial { get; private set; }

    [Parse(-1)]
    public Dictionary<int, Dictionary<int, int>> UpgradeStarMaterial { get; private set; }

    protected override void PostParse(string[] _itemInfoList)
    {
        if (EvolveMaterial == null)
        {
            EvolveMaterial = new Dictionary<int, int>();
        }
        EvolveMaterial.Clear();
        // Column 4 holds '|'-separated id+count pairs, so "101+2|102+3" becomes {101:2, 102:3}; a
        // repeated id makes Add throw.
        var temp1 = _itemInfoList[4].Split(new char[] { '|' });
        // Relies on Evolveornot already holding column 8's value; for any other value
        // EvolveMaterial stays empty.
        if (Evolveornot == 0)
        {
            for (int i = 0; i < temp1.Length; i++)
            {
                int[] addItem = new int[2];
                string[] item = temp1[i].Split(new char[] { '+' });
                addItem[0] = int.Parse(item[0]);
                addItem[1] = int.Parse(item[1]);
                EvolveMaterial.Add(addItem[0], addItem[1]);
            }
        }
        
        if (UpgradeStarMaterial == null)
        {
            UpgradeStarMaterial = new Dictionary<int, Dictionary<int, int>>();
        }
        UpgradeStarMaterial.Clear();
        // Column 9 is split into groups by '|' and each group into entries by ','; group i is
        // stored under key i + 1. For example, "5001+1,5002+2|5003+4" gives {1:{5001:1,5002:2},
        // 2:{5003:4}}.
        var temp = _itemInfoList[9].Split(new char[] { '|' });
        for (int i = 0; i < temp.Length; i++)
        {
            var list = temp[i].Split(new char[] { ',' });
            Dictionary<int, int> mateList = new Dictionary<int, int>();
            for (int k = 0; k < list.Length; k++)
            {
                // Entries of two characters or fewer are logged with the row ID and skipped. An
                // empty column therefore still adds key 1 with an empty dictionary.
                if (list[k].Length > 2)
                {
                    var data = list[k].Split(new char[] { '+' });
                    int[] perdata = new int[2];
                    perdata[0] = int.Parse(data[0]);
                    perdata[1] = int.Parse(data[1]);
                    mateList.Add(perdata[0], perdata[1]);
                }
                else
                {
                    LogManager.Log_Error("ID_" + ID + "_" + list[k]);
                }
            }
            UpgradeStarMaterial.Add(i + 1, mateList);
        }
    }
}
